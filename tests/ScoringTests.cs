/*
 * Checks the points and effects of the scoring triggers and the direction of the bumper's throw.
 */
using UnityEngine;
using Xunit;

public class ScoringTests
{
    [Fact]
    public void BumperCannonLaneAndLightsAddTheirPointsToTheScoreShown()
    {
        Play.Table();
        Assert.Contains("text ScoreScript: Score: 0", Play.Do("show"));
        Assert.Contains("text ScoreScript: Score: 1000", Play.Do("enter Bumper Ball1", "show"));
        Assert.True(Play.Find("Bumper").animation.isPlaying);
        Play.Do("enter CannonBall Ball1");
        Assert.True(Play.Find("CannonFire").particleEmitter.emit);
        Play.Do("enter PassingScore Ball1", "enter TriggerLight Ball1", "enter TriggerLight2 Ball1");
        // The lane and the two light triggers add 800 together.
        Assert.Contains("text ScoreScript: Score: 1800", Play.Do("show"));
        Assert.True(Play.Find("Light1").GetComponent<Light>().enabled);
        Assert.True(Play.Find("Light3").GetComponent<Light>().enabled);
        // The extra 5000, and the switching off of the cannon fire and both lights, come only
        // after a one second wait.
        Assert.Contains("text ScoreScript: Score: 6800", Play.Do("wait 1", "show"));
        Assert.False(Play.Find("CannonFire").particleEmitter.emit);
        Assert.False(Play.Find("Light1").GetComponent<Light>().enabled);
        Assert.False(Play.Find("Light3").GetComponent<Light>().enabled);
    }

    [Fact]
    public void TheBumperThrowsTheBallAwayFromItsCentre()
    {
        Play.Table();
        Vector3 ball = Play.Find("Ball1").rigidbody.position, bumper = Play.Find("Bumper").transform.position;
        // The angle uses the y offset scaled by 1.4142; the expected velocity has a speed of 5
        // along it, with z the negative of y.
        float angle = Mathf.Atan2((ball.y - bumper.y) * 1.4142f, ball.x - bumper.x);
        Play.Do("enter Bumper Ball1");
        Play.Near(new Vector3(5 * Mathf.Cos(angle), 5 * Mathf.Sin(angle), -5 * Mathf.Sin(angle)), Play.Find("Ball1").rigidbody.velocity);
    }
}
