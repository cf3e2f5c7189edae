/*
 * Runs when a ball enters this trigger: the ball is stopped, and then the shared static state on
 * GUIAbout, INITTriggerControl, GUISettingss and PlayersScore decides what follows. If play is
 * allowed and a ball is still in play, the named ball is moved back to a fixed point after three
 * seconds. If no ball is left, the game-over banner and sound play before a scene change. When
 * selectionPlayers is 1, the stored score and the visible set of balls switch between two turns.
 * checkPPPRegister is started at most once per charge; it posts a form to one address, checks the
 * reply, and may post to a second address to use up a koin.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// The Ball fields are two sets of three ball objects, one set per turn; the turn logic in
/// OnTriggerEnter shows one set and hides the other.
/// </summary>
[Serializable]
public class BallOutScript : MonoBehaviour
{
    public AudioClip Klax;
    public AudioClip Drama;
    public AudioClip Koin;
    public GameObject Ball1;
    public GameObject Ball2;
    public GameObject Ball3;
    public GameObject Ball12;
    public GameObject Ball22;
    public GameObject Ball32;
    public GameObject gameoverbanner;

    public void Start()
    {
        // The banner is looked up by name and replaces any value set in the inspector; it stays
        // hidden until a game-over branch turns it on.
        gameoverbanner = GameObject.Find( "GameOver" );
        gameoverbanner.active = false;
    }

    public IEnumerator OnTriggerEnter( Collider other )
    {
        // Vector3 is a struct, so each axis is changed on a copy and written back, then re-read
        // before the next axis; all three steps together leave the velocity at zero.
        Vector3 ballVelocity = other.rigidbody.velocity;
        ballVelocity.x = 0;
        other.rigidbody.velocity = ballVelocity;
        ballVelocity = other.rigidbody.velocity;
        ballVelocity.y = 0;
        other.rigidbody.velocity = ballVelocity;
        ballVelocity = other.rigidbody.velocity;
        ballVelocity.z = 0;
        other.rigidbody.velocity = ballVelocity;
        // Play goes on only if the game is unlocked or at least one koin is left; otherwise the
        // outer else ends the game and loads About.
        if (RuntimeServices.ToBool( GUIAbout.unlocked ) || (GUIAbout.koins > 0))
        {
            if (RuntimeServices.ToBool( INITTriggerControl.ballin ))
            {
                // The check runs beside this coroutine and is not awaited; it starts again on each
                // drain until it sets coincharged.
                if (!RuntimeServices.ToBool( GUIAbout.coincharged ) && (GUIAbout.koins > 0)) StartCoroutine_Auto( checkPPPRegister() );
                audio.clip = Klax;
                audio.volume = GUISettingss.volumeFX;
                if (!GUISettingss.muteSound) audio.Play();
                // The ball is looked up before the wait, so the same object is moved even if
                // nameofball changes during the three seconds.
                GameObject foundBall = GameObject.Find( (string)RuntimeServices.Coerce( INITTriggerControl.nameofball, typeof( string ) ) );
                yield return new WaitForSeconds( 3 );
                // allowthru is true only during the teleport and for 0.2 s after it, then it is
                // cleared again.
                FastControl.allowthru = true;
                Vector3 ballPosition = foundBall.rigidbody.position;
                ballPosition.x = -1.6762f;
                foundBall.rigidbody.position = ballPosition;
                ballPosition = foundBall.rigidbody.position;
                ballPosition.y = 0.0911f;
                foundBall.rigidbody.position = ballPosition;
                ballPosition = foundBall.rigidbody.position;
                ballPosition.z = -0.8073f;
                foundBall.rigidbody.position = ballPosition;
                yield return new WaitForSeconds( 0.2f );
                FastControl.allowthru = false;
            }
            else
            {
                // No ball is in play: Scores is loaded only when selectionPlayers is 0; otherwise
                // control falls through to the turn logic below after the sound ends.
                gameoverbanner.active = true;
                audio.clip = Drama;
                audio.volume = GUISettingss.volumeFX;
                if (!GUISettingss.muteSound) audio.Play();
                yield return new WaitForSeconds( audio.clip.length );
                if (GUISettingss.selectionPlayers == 0) Application.LoadLevel( "Scores" );
            }

            // This block runs after either branch above, so a relaunch and a game over both pass
            // through the turn switch.
            if (GUISettingss.selectionPlayers == 1)
            {
                // Final round: score2 takes the current points, then turn becomes 3 if score1 is
                // higher, 4 if score2 is higher, or 5 on a tie, and points shows the winner; e.g.
                // 5000 vs 8000 gives turn 4 and points 8000.
                if (RuntimeServices.EqualityOperator( PlayersScore.turn, 2 ) && RuntimeServices.ToBool( PlayersScore.gameover ))
                {
                    PlayersScore.score2 = ScoreScript.points;
                    if (RuntimeServices.ToBool( RuntimeServices.InvokeBinaryOperator( "op_GreaterThan", PlayersScore.score1, PlayersScore.score2 ) ))
                    {
                        PlayersScore.turn = 3;
                        ScoreScript.points = PlayersScore.score1;
                    }
                    if (RuntimeServices.ToBool( RuntimeServices.InvokeBinaryOperator( "op_GreaterThan", PlayersScore.score2, PlayersScore.score1 ) ))
                    {
                        PlayersScore.turn = 4;
                        ScoreScript.points = PlayersScore.score2;
                    }
                    if (RuntimeServices.EqualityOperator( PlayersScore.score1, PlayersScore.score2 )) PlayersScore.turn = 5;
                    gameoverbanner.active = true;
                    audio.clip = Drama;
                    audio.volume = GUISettingss.volumeFX;
                    if (!GUISettingss.muteSound) audio.Play();
                    yield return new WaitForSeconds( audio.clip.length );
                    Application.LoadLevel( "Scores" );
                }
                else if (RuntimeServices.EqualityOperator( PlayersScore.turn, 1 ))
                {
                    // From turn 1, points are saved as score1, player two's earlier points are
                    // restored, and the second ball set is shown.
                    PlayersScore.score1 = ScoreScript.points;
                    PlayersScore.turn = 2;
                    ScoreScript.points = PlayersScore.score2;
                    Ball1.active = false;
                    Ball2.active = false;
                    Ball3.active = false;
                    Ball12.active = true;
                    Ball22.active = true;
                    Ball32.active = true;
                }
                else
                {
                    // Any other turn, including 2 without gameover, saves points as score2 and
                    // returns to turn 1 with the first ball set.
                    PlayersScore.score2 = ScoreScript.points;
                    PlayersScore.turn = 1;
                    ScoreScript.points = PlayersScore.score1;
                    Ball12.active = false;
                    Ball22.active = false;
                    Ball32.active = false;
                    Ball1.active = true;
                    Ball2.active = true;
                    Ball3.active = true;
                }
            }
        }
        else
        {
            gameoverbanner.active = true;
            audio.clip = Drama;
            audio.volume = GUISettingss.volumeFX;
            if (!GUISettingss.muteSound) audio.Play();
            yield return new WaitForSeconds( audio.clip.length );
            // gameover is set here only after the sound, just before About loads.
            PlayersScore.gameover = true;
            Application.LoadLevel( "About" );
        }
    }

    /// <summary>
    /// Sends the "id" and "Key" fields to thepaddress and reads back an identifier and a koin
    /// count. If the identifier equals the local MAC address and the count is at least 1, it sends
    /// the same fields to thesaddress. On success it lowers koins by one and sets coincharged.
    /// </summary>
    public IEnumerator checkPPPRegister()
    {
        string response = null;
        string[] responseParts;
        int koinCount = 0;
        WWWForm form = new WWWForm();
        form.AddField( "id", "null" );
        UnityRuntimeServices.Invoke( form, "AddField", new object[2] { "Key", PlayIntroSound.thecode }, typeof( MonoBehaviour ) );
        WWW request = new WWW( GUIAbout.thepaddress, form );
        yield return request;
        if (request.error != null)
        {
            response = "Error";
        }
        else
        {
            response = request.data;
            // The reply has "<br" removed and is split on '>', with part 1 as the identifier and
            // part 2 as the count; e.g. "a<br>ID<br>4" becomes "a>ID>4", which gives "ID" and 4.
            // The split must yield at least three parts.
            if ((response != (string)null) && (response != string.Empty))
            {
                response = response.Replace( "<br", string.Empty );
                responseParts = response.Split( new char[1] { '>' } );
                response = responseParts[1];
                koinCount = UnityBuiltins.parseInt( responseParts[2] );
            }
        }
        // A request error sets "Error" and empty data sets "", so this single retry after 2 s runs
        // only when the data came back null.
        if (response == (string)null)
        {
            yield return new WaitForSeconds( (float)2 );
            request = new WWW( GUIAbout.thepaddress, form );
            yield return request;
            if (request.error != null)
            {
                response = "Error";
            }
            else
            {
                response = request.data;
                if ((response != (string)null) && (response != string.Empty))
                {
                    response = response.Replace( "<br", string.Empty );
                    responseParts = response.Split( new char[1] { '>' } );
                    response = responseParts[1];
                    koinCount = UnityBuiltins.parseInt( responseParts[2] );
                }
            }
        }

        string macAddress = GUIAbout.getMacAddress();
        if (response == macAddress)
        {
            // A count below 1 sets koins to 0 and sends no second request.
            if (koinCount < 1)
            {
                GUIAbout.koins = 0;
            }
            else
            {
                form = new WWWForm();
                form.AddField( "id", "null" );
                UnityRuntimeServices.Invoke( form, "AddField", new object[2] { "Key", PlayIntroSound.thecode }, typeof( MonoBehaviour ) );
                request = new WWW( GUIAbout.thesaddress, form );
                yield return request;
                if (request.error == null)
                {
                    GUIAbout.koins = checked(koinCount - 1);
                    GUIAbout.coincharged = true;
                    audio.clip = Koin;
                    audio.volume = GUISettingss.volumeFX;
                    if (!GUISettingss.muteSound) audio.Play();
                }
            }
        }
    }
}
