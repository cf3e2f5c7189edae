// The host's part of the engine: builds each scene of the game from code, with the objects that
// the scripts look up by name or are handed in their public fields, and blank placeholder art and
// sounds. A scripted object is named after its script; no game logic lives here.
using UnityEngine;

/// <summary>
/// Builders run inside Engine.Load after the old objects are dropped and before the first frame, so
/// every field set here is in place when the scripts' Start runs.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.Register("Intro", Intro);
        // Both table scenes share one builder, so Game0 and Game1 get the same objects.
        Engine.Register("Game0", Table);
        Engine.Register("Game1", Table);
        Engine.Register("Settings", () => Menu<GUISettingss>());
        // The assignment's value is discarded; the lambda only builds the menu and gives its
        // script a Logo texture.
        Engine.Register("Scores", () => Menu<GUIScores>().logo = new Texture2D { name = "Logo" });
        Engine.Register("About", About);
    }

    static void Intro()
    {
        // IntroLogo gets a 5-second sound, and its script gets the movie in MyVideoTexture.
        Script<PlayIntroSound>("IntroLogo", 5f).MyVideoTexture = new MovieTexture { name = "IntroMovie" };
    }

    /// <summary>
    /// Each menu scene is a GUINavegation object plus the page script, which is returned so the
    /// caller can fill its fields.
    /// </summary>
    static T Menu<T>() where T : MonoBehaviour, new()
    {
        Script<GUINavegation>();
        return Script<T>();
    }

    static void About()
    {
        GUIAbout about = Menu<GUIAbout>();
        about.Title = new Texture2D { name = "Title" };
        about.VideoLogo = new MovieTexture { name = "VideoLogo" };
    }

    static void Table()
    {
        ScoreScript score = Script<ScoreScript>();
        // A GUIText lets show print the score object's text; PlayersScore gets one for the same
        // reason.
        score.gameObject.AddComponent<GUIText>();
        Script<PlayersScore>().gameObject.AddComponent<GUIText>();
        Script<GUINavegation>();
        // Banners are bare objects found by name; show lists each one only while it is active.
        foreach (string banner in new[] { "GameOver", "Paused", "Instructions" }) new GameObject(banner);

        BallOutScript drain = Script<BallOutScript>("Drain");
        drain.Klax = new AudioClip("Klax", 1f);
        drain.Drama = new AudioClip("Drama", 3f);
        drain.Koin = new AudioClip("Koin", 1f);
        // All six balls share x and y and differ only in z (0.4781, 0.6 and 0.7), with Ball12,
        // Ball22 and Ball32 on the spots of Ball1, Ball2 and Ball3.
        drain.Ball1 = Ball("Ball1", 1.2293f, -0.9616f, 0.4781f);
        drain.Ball2 = Ball("Ball2", 1.2293f, -0.9616f, 0.6f);
        drain.Ball3 = Ball("Ball3", 1.2293f, -0.9616f, 0.7f);
        drain.Ball12 = Ball("Ball12", 1.2293f, -0.9616f, 0.4781f);
        drain.Ball22 = Ball("Ball22", 1.2293f, -0.9616f, 0.6f);
        drain.Ball32 = Ball("Ball32", 1.2293f, -0.9616f, 0.7f);
        // The second three start inactive, so their scripts get no frame calls until something
        // activates them.
        drain.Ball12.active = drain.Ball22.active = drain.Ball32.active = false;

        // A sound length of 0 leaves the shooter's own AudioSource without a clip; its Click and
        // Shoot sounds go in fields instead.
        ShooterScript shooter = Script<ShooterScript>("ShooterScript", 0f, 1.2293f, -0.95f, 0.6f);
        shooter.Click = new AudioClip("Click", 0.5f);
        shooter.Shoot = new AudioClip("Shoot", 0.5f);

        Script<MoveLeftActuator>("MoveLeftActuator", 0.5f, -0.45f, -1f, 0.9f);
        Script<MoveRightActuator>("MoveRightActuator", 0.5f, 0.3f, -1f, 0.9f);
        Script<MoveLeftCilinder>("MoveLeftCilinder", 0.5f, -0.9f, -0.3f, -0.2f);
        Script<MoveRightCilinder>("MoveRightCilinder", 0.5f, 0.8f, -0.3f, -0.2f);
        Script<BallKicker>("BallKicker", 0.5f, -0.9f, -0.35f, -0.1f);
        Script<BallKicker2>("BallKicker2", 0.5f, 0.8f, -0.35f, -0.1f);
        Place("ReferenceLeft", -0.65f, -0.95f, 0.85f);
        Place("ReferenceRight", 0.5f, -0.95f, 0.85f);
        Place("ReferenceLeftTop", -1f, -0.25f, -0.25f);
        Place("ReferenceRightTop", 0.9f, -0.25f, -0.25f);

        Script<TriggerControl>();
        Script<TriggerControlLeft>();
        Script<TriggerControlRight>();
        Script<TriggerControlLeftTop>();
        Script<TriggerControlRightTop>();
        Script<INITTriggerControl>();
        Script<ENDTriggerControl>();

        Bumper bumper = Script<Bumper>("Bumper", 0.3f, 0.2f, 0f, -0.4f);
        // Bumper, cannon, lane and lamp triggers all get the one ScoreScript made above, so they
        // add to the same score.
        bumper.score = score;
        bumper.gameObject.AddComponent<Animation>();
        Script<CannonBall>().score = score;
        Place("CannonFire", -0.2f, 0.3f, -0.9f).AddComponent<ParticleEmitter>();
        PassingScore lane = Script<PassingScore>();
        lane.score = score;
        // The lane, one-lamp and two-lamp triggers get 500, 100 and 200 in puntaje.
        lane.puntaje = 500;
        TriggerLight light = Script<TriggerLight>();
        light.score = score;
        light.puntaje = 100;
        light.lightObject = Lamp("Light1");
        TriggerLight2 lights = Script<TriggerLight2>();
        lights.score = score;
        lights.puntaje = 200;
        lights.lightObject = Lamp("Light2");
        lights.lightObject2 = Lamp("Light3");

        Script<TriggerTunelMarmol>();
        Script<TriggerTunelPared>();
        Script<TriggerTurbina>();
        Script<TriggerTurbinaOut>();
        Script<TriggerTurbinaOutSimple>();
        Script<TriggerPushIn>();
        Script<FlapCounter>();
        Place("ClosingFlapLeft", -0.3f, -0.6f, 0.3f);
        Place("ClosingFlapRight", 0.3f, -0.6f, 0.3f);
        Script<SwitcherControl>();
        Script<SwitcherControl2>();
        Script<SwitcherControl4>();
        Script<RotateObject>().anglevel = 3;
        Script<BounceSpfrout>();
        Script<ChangeLights>().gameObject.AddComponent<Renderer>();

        // ParentTable is placed before the camera because the camera's target is looked up by that
        // name two lines down.
        Place("ParentTable", 0f, -0.5f, 0f).AddComponent<Animation>();
        BounceCamera camera = Script<BounceCamera>("BounceCamera", 0.5f);
        camera.target = GameObject.Find("ParentTable").transform;
        camera.Trail1 = Place("Trail1");
        camera.Trail2 = Place("Trail2");
        camera.Trail3 = Place("Trail3");
        camera.Trail4 = Place("Trail4");
        camera.Trail5 = Place("Trail5");
        camera.Trail6 = Place("Trail6");

        // The music object has no clip; its two TextMesh banners show up as text lines in show.
        SongPlayer music = Script<SongPlayer>("SongPlayer", 0f);
        music.songbanner = Place("SongBanner").AddComponent<TextMesh>();
        music.artistbanner = Place("ArtistBanner").AddComponent<TextMesh>();
    }

    /// <summary>An object named after its script, with a sound of that name; a length of 0
    /// leaves it without one.</summary>
    static T Script<T>(string name = null, float soundLength = 0.5f, float x = 0f, float y = 0f, float z = 0f) where T : MonoBehaviour, new()
    {
        // Without a name, the object takes the script's type name, so Script<Bumper>() names it
        // Bumper.
        name ??= typeof(T).Name;
        GameObject o = Place(name, x, y, z);
        // Every scripted object gets an AudioSource. The clip carries the object's name and the
        // given length, so Script<Bumper>("Bumper", 0.3f, ...) gives a 0.3-second clip named
        // Bumper.
        o.AddComponent<AudioSource>().clip = soundLength > 0 ? new AudioClip(name, soundLength) : null;
        return o.AddComponent<T>();
    }

    static GameObject Place(string name, float x = 0f, float y = 0f, float z = 0f)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    static GameObject Ball(string name, float x, float y, float z)
    {
        GameObject ball = Place(name, x, y, z);
        // The Collider is what a contact command hands to a trigger, and the Rigidbody is where
        // inspect reads velocity and gravity from.
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<Collider>();
        ball.AddComponent<RotateBall>();
        return ball;
    }

    static Light Lamp(string name)
    {
        Light lamp = Place(name).AddComponent<Light>();
        // A lamp starts disabled, so inspect reports "light off" until a script enables it.
        lamp.enabled = false;
        return lamp;
    }
}
