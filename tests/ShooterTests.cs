/*
 * Checks the plunger: holding down pulls it back and hides the instructions, and the release fires
 * a ball that is still in the lane.
 */
using UnityEngine;
using Xunit;

public class ShooterTests
{
    [Fact]
    public void HoldingDownHidesTheInstructionsAndTheReleaseLaunchesTheBallInTheLane()
    {
        Play.Table();
        Vector3 rest = Play.Find("ShooterScript").transform.position;
        Assert.Contains("banner Instructions", Play.Do("enter TriggerControl Ball1", "show"));
        Assert.DoesNotContain("banner Instructions", Play.Do("press down", "wait 1", "show"));
        Vector3 pulled = Play.Find("ShooterScript").transform.position;
        // One second of holding down moves the plunger 0.225 down in y and 0.225 along z.
        Play.Near(new Vector3(rest.x, rest.y - 0.225f, rest.z + 0.225f), pulled);
        Assert.Contains("sound ShooterScript plays Shoot", Play.Do("release down", "show"));
        Play.Near(new Vector3(0f, 6f, -6f), Play.Find("Ball1").rigidbody.velocity);
        Play.Near(rest, Play.Find("ShooterScript").transform.position);
    }

    [Fact]
    public void ABallThatLeftTheLaneIsNotLaunched()
    {
        Play.Table();
        // The ball leaves the lane trigger before the press, so the release only clicks and fires
        // no shot.
        string shown = Play.Do("enter TriggerControl Ball1", "exit TriggerControl Ball1", "press down", "wait 0.5", "release down", "show");
        Assert.Contains("plays Click", shown);
        Assert.DoesNotContain("plays Shoot", shown);
        Play.Near(new Vector3(), Play.Find("Ball1").rigidbody.velocity);
    }
}
