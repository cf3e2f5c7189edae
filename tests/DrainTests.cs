/*
 * Checks what follows when a ball reaches the drain and when it hits the end trigger, driving the
 * table through typed commands and reading the printed state, the scene name, the ball's rigidbody
 * and static flags.
 */
using UnityEngine;
using Xunit;

public class DrainTests
{
    [Fact]
    public void LockedTheBallOutShowsGameOverPlaysItsSoundThenOpensAbout()
    {
        Play.Table();
        Assert.DoesNotContain("banner GameOver", Play.Do("show"));
        string shown = Play.Do("enter Drain Ball1", "show");
        Assert.Contains("banner GameOver", shown);
        Assert.Contains("sound Drain plays Drama", shown);
        Play.Near(new Vector3(), Play.Find("Ball1").rigidbody.velocity);
        // The switch to About is timed: at 2.9 s the table scene is still loaded, and 0.2 s later
        // About has replaced it.
        Play.Do("wait 2.9");
        Assert.Equal("Game0", Engine.scene);
        Play.Do("wait 0.2");
        Assert.Equal("About", Engine.scene);
        Assert.Equal(true, PlayersScore.gameover);
    }

    [Fact]
    public void TheEndTriggerPutsTheBallBackAtTheLaneStartAfterASecond()
    {
        Play.Table();
        Vector3 start = Play.Find("Ball2").rigidbody.position;
        Play.Do("enter ENDTriggerControl Ball2", "wait 0.9");
        // At 0.9 s the ball has not moved yet; its new position shows only after a further 0.2 s.
        Play.Near(start, Play.Find("Ball2").rigidbody.position);
        Play.Do("wait 0.2");
        Play.Near(new Vector3(1.2293f, -0.9616f, 0.4781f), Play.Find("Ball2").rigidbody.position);
        Assert.True(FastControl.allowthru);
        Play.Do("wait 0.2");
        Assert.False(FastControl.allowthru);
    }
}
