/*
 * Checks the table's keyboard shortcuts: pausing, the settings toggled by single keys and their
 * effects on time scale, camera, trail, window size and sound, and which settings survive a quit
 * and restart.
 */
using UnityEngine;
using Xunit;

public class KeyTests
{
    [Fact]
    public void PPausesTheTableAndDownResumesIt()
    {
        Play.Table();
        Assert.Contains("banner Paused", Play.Do("press p", "show"));
        float paused = Time.time;
        Play.Do("release p", "wait 1");
        Assert.Equal(paused, Time.time);
        // Pressing down, not releasing p, ends the pause; time then runs normally again.
        Assert.DoesNotContain("banner Paused", Play.Do("press down", "show"));
        Play.Do("wait 1");
        Assert.Equal(paused + 1f, Time.time, 0.0001f);
    }

    [Fact]
    public void TheTableKeysChangeTheSettingsAndQuittingSavesThemForTheNextStart()
    {
        Play.Table();
        Play.Do("press m", "press b", "press f", "press u", "press t", "press w", "wait 0.1");
        Assert.Equal((true, false, true, false, false, true), (GUISettingss.muteSound, GUISettingss.bounceCamera, GUISettingss.fasterBall, GUISettingss.topCamera, GUISettingss.ballTrail, GUISettingss.bigWindow));
        // A faster ball shows up as a time scale of 1.25.
        Assert.Equal(1.25f, Time.timeScale);
        Play.Near(new Vector3(-0.1515f, 1.2609f, 3.4921f), Play.Find("BounceCamera").transform.position);
        Assert.False(Play.Find("Trail1").active);
        Assert.Equal((600, 900), (Screen.width, Screen.height));
        Assert.DoesNotContain("sound", Play.Do("show", "enter Bumper Ball1", "press up", "show"));
        Assert.True(Play.Find("ParentTable").animation.isPlaying);

        Engine.Quit();
        GUISettingss.muteSound = GUISettingss.topCamera = GUISettingss.ballTrail = GUISettingss.bigWindow = GUISettingss.bounceCamera = true;
        Play.Start(keepSaved: true);
        Play.Do("wait 1");
        // The values forced to true after the quit are replaced by those saved at quit, so
        // bounceCamera, topCamera and ballTrail come back false.
        Assert.Equal((true, false, false, false, true), (GUISettingss.muteSound, GUISettingss.bounceCamera, GUISettingss.topCamera, GUISettingss.ballTrail, GUISettingss.bigWindow));
    }
}
