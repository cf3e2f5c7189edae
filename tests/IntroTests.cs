/*
 * Restarts the game with saved preferences kept, to check that the intro reads them, loads the
 * saved table about five seconds in, and refuses stored unlock entries.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using Xunit;

public class IntroTests
{
    [Fact]
    public void SavedSettingsAreReadAndTheChosenTableLoadsWhenTheIntroSoundEnds()
    {
        Play.Start();
        PlayerPrefsx.SetFloat("VolumeFX", 0.3f);
        PlayerPrefsx.SetBool("MuteSound", true);
        PlayerPrefsx.SetBool("TopCamera", false);
        PlayerPrefsx.SetInt("Table", 1);
        // keepSaved reuses the prefs file written just before, so the intro reads the values set
        // above; volumeBG was never set and reads 0.5.
        Play.Start(keepSaved: true);
        Play.Do("wait 4.9");
        Assert.Equal("Intro", Engine.scene);
        Assert.Equal(0.3f, GUISettingss.volumeFX);
        Assert.True(GUISettingss.muteSound);
        Assert.False(GUISettingss.topCamera);
        Assert.Equal(0.5f, GUISettingss.volumeBG);
        Play.Do("wait 0.3");
        Assert.Equal("Game1", Engine.scene);
    }

    [Fact]
    public void AWrongSavedKeyIsRefusedAndTheGameStaysLocked()
    {
        Play.Start();
        PlayerPrefsx.SetString("Email", "player@example.com");
        PlayerPrefsx.SetString("KeyCode", "this-is-not-the-key-code-for-it");
        Play.Start(keepSaved: true);
        // The refusal label appears between 0.98 s and 1.08 s after the start, not at once.
        Assert.DoesNotContain("not correct", Play.Do("wait 0.98", "show"));
        Assert.Contains("Label Email or Key Code is not correct.", Play.Do("wait 0.1", "show"));
        Assert.False(RuntimeServices.ToBool(GUIAbout.unlocked));
    }

    [Fact]
    public void AShortSavedEmailIsNotChecked()
    {
        Play.Start();
        // An email this short gets no message even after 2 s, and the game stays locked.
        PlayerPrefsx.SetString("Email", "a@b.c");
        PlayerPrefsx.SetString("KeyCode", "this-is-not-the-key-code-for-it");
        Play.Start(keepSaved: true);
        Assert.DoesNotContain("not correct", Play.Do("wait 2", "show"));
        Assert.False(RuntimeServices.ToBool(GUIAbout.unlocked));
    }
}
