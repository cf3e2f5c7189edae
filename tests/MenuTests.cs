/*
 * Walks the menu scenes from the table: navigation, the settings screen and how its values carry
 * into play, the personal and global score lists, the about form's checks and links, and the
 * intro's update notice. Tests that need web answers pass Play.Host as the proxy; the rest keep
 * the default, where no host answers.
 */
using Boo.Lang.Runtime;
using Xunit;

public class MenuTests
{
    [Fact]
    public void TheNavigationBarOpensEachScene()
    {
        Play.Table();
        foreach (string scene in new[] { "Settings", "Scores", "About" })
        {
            Play.Do("click " + scene, "wait 0.1");
            Assert.Equal(scene, UnityEngine.Engine.scene);
            // All four navigation buttons are listed in each of these scenes.
            Assert.Contains("Button Game\nButton Settings\nButton Scores\nButton About", Play.Do("show"));
        }
        Play.Do("click Game");
        Assert.Equal("Game0", UnityEngine.Engine.scene);
    }

    [Fact]
    public void TheSettingsScreenSetsVolumesTogglesAndTheTableTheGameThenUses()
    {
        Play.Table();
        string shown = Play.Do("click Settings", "wait 0.1", "show");
        Assert.Contains("Slider 1: 1\nLabel Music Volume\nSlider 2: 0.5\nToggle [ ] Sound Off\nToggle [x] Bouncing Camera\nToggle [ ] Faster Ball\nToggle [ ] Big Window\nToggle [x] Top Camera\nToggle [x] Ball Trail", shown);
        // Sound Off is clicked twice, so mute ends where it began; Table 2 maps to selectionTable
        // 1, and the game then loads Game1.
        Play.Do("slide 1 0.25", "slide 2 0.75", "click Ball Trail", "click Faster Ball", "click Sound Off", "click Sound Off", "click Table 2");
        Assert.Equal((0.25f, 0.75f, false, true, false, 1), (GUISettingss.volumeFX, GUISettingss.volumeBG, GUISettingss.ballTrail, GUISettingss.fasterBall, GUISettingss.muteSound, GUISettingss.selectionTable));
        Assert.Contains("Choice Table 1 [Table 2]", Play.Do("show"));
        Play.Do("click Game", "wait 0.1");
        Assert.Equal("Game1", UnityEngine.Engine.scene);
        // The bumper's sound uses the FX volume chosen on the slider.
        Assert.Contains("sound Bumper plays Bumper at volume 0.25", Play.Do("enter Bumper Ball1", "show"));
    }

    [Fact]
    public void LockedTheScoresScreenShowsTheLogoSaysItCantReachTheHostAndKeepsTheTopTen()
    {
        Play.Table();
        for (int i = 0; i < 10; i++) PlayerPrefsx.SetInt("MyScore" + i, 500 * (i + 1));
        Play.Do("enter Bumper Ball1", "enter CannonBall Ball1", "wait 0.2", "click Scores", "wait 0.1");
        string shown = Play.Do("show");
        Assert.Contains("Box Logo", shown);
        Assert.DoesNotContain("Personal", shown);
        Assert.Contains("TextArea You need to be connected to the \nInternet to get the scores list.", shown);
        // The ten saved scores stay in ascending order: the lowest, 500, drops out, every other
        // entry moves down one slot, and 6000 takes the last slot.
        Assert.Equal((1000, 5000, 6000), (PlayerPrefsx.GetInt("MyScore0", 0), PlayerPrefsx.GetInt("MyScore8", 0), PlayerPrefsx.GetInt("MyScore9", 0)));
    }

    [Fact]
    public void ALowerScoreStaysOutOfThePersonalTopTen()
    {
        Play.Table();
        for (int i = 0; i < 10; i++) PlayerPrefsx.SetInt("MyScore" + i, 5000 + i);
        Play.Do("enter Bumper Ball1", "click Scores", "wait 0.1");
        // Scores 5000 to 5009 stay unchanged because the bumper's 1000 is below the lowest entry.
        Assert.Equal((5000, 5009), (PlayerPrefsx.GetInt("MyScore0", 0), PlayerPrefsx.GetInt("MyScore9", 0)));
    }

    [Fact]
    public void TheScoresScreenListsTheGlobalScoresFromTheScoreHost()
    {
        // With the host as the proxy and 5.2 s for the intro, the global list is the host's scores
        // file printed line by line.
        Play.Start(proxy: Play.Host);
        string shown = Play.Do("wait 5.2", "click Scores", "wait 0.1", "show");
        Assert.Contains("Label               Top 100 Global Scores\nTextArea Ana 52000\nBruno 31500\nCarla 12000\n", shown);
    }

    [Fact]
    public void TheAboutFormRefusesEmptyShortAndWrongEntriesAndItsLinksOpen()
    {
        Play.Table();
        Assert.Contains("Button Unlock", Play.Do("click About", "wait 0.1", "show"));
        // A type 2 command with no text is enough to hide the Unlock button.
        Assert.DoesNotContain("Button Unlock", Play.Do("type 2", "show"));
        // Entries that are too short get the fill-in message; well-formed but wrong ones get the
        // invalid message instead.
        Play.Do("type 1 me@x", "type 2 short", "click Unlock");
        Assert.Contains("Label Please fill in each field with a valid email address and key code.", Play.Do("show"));
        Play.Do("type 1 player@example.com", "type 2 this-is-not-the-key-code-for-it", "click Unlock");
        Assert.Contains("Label Invalid Email or Key Code. Please check and try again.", Play.Do("show"));
        Assert.False(RuntimeServices.ToBool(GUIAbout.unlocked));
        Assert.Contains("url http://www.studio.example/MacPinball/index.html\nurl http://www.studio.example/", Play.Do("click Buy Now", "click Website", "show"));
    }

    [Fact]
    public void TheIntroShowsTheUpdateNoticeOnlyWhenThePublishedVersionDiffers()
    {
        string host = Play.Host;
        // The notice depends only on what version.txt holds: another value shows it, and writing
        // back the value the host starts with hides it.
        Play.Version("5.1.0.0");
        Play.Start(proxy: host);
        string shown = Play.Do("wait 1.2", "show");
        Assert.Contains("Label There is a new game version 5.1.0.0\nButton Download Updater", shown);
        Assert.Contains("url http://www.quabetix.example/MacPinball/downloads/MacOSX/MacPinball_Updater.zip", Play.Do("click Download Updater", "show"));
        Play.Version("5.0.0.5");
        Play.Start(proxy: host);
        Assert.DoesNotContain("new game version", Play.Do("wait 1.2", "show"));
    }
}
