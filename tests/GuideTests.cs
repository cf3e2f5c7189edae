/*
 * Covers the lane guides, the flap counter and the speed cap. Each step enters or stays in a named
 * trigger with Ball1, then reads the ball's gravity flag, its velocity or a flap's height.
 */
using UnityEngine;
using Xunit;

public class GuideTests
{
    [Fact]
    public void TunnelsAndTurbineTurnGravityOffAndPushWhileTheBallIsIn()
    {
        Play.Table();
        Rigidbody ball = Play.Find("Ball1").rigidbody;
        Play.Do("enter TriggerTunelMarmol Ball1", "stay TriggerTunelMarmol Ball1");
        Assert.False(ball.useGravity);
        Play.Near(new Vector3(0f, 1.6f, -1.6f), ball.velocity);
        Play.Do("enter TriggerTurbina Ball1");
        Play.Near(new Vector3(0f, 0.8f, 0.8f), ball.velocity);
        Play.Do("enter TriggerTurbinaOut Ball1");
        Play.Near(new Vector3(), ball.velocity);
        Play.Do("stay TriggerTurbinaOut Ball1", "exit TriggerTurbinaOut Ball1");
        Assert.True(ball.useGravity);
        // After the ball leaves the turbine output, gravity is on again and the ball carries a
        // small downward velocity of 0.2.
        Play.Near(new Vector3(0f, -0.2f, 0f), ball.velocity);
        Play.Do("enter TriggerTunelPared Ball1", "enter TriggerTurbinaOutSimple Ball1", "enter TriggerPushIn Ball1");
        Assert.True(ball.useGravity);
        Play.Near(new Vector3(0.2f, 0.8f, -0.8f), ball.velocity);
    }

    [Fact]
    public void TheFlapsCloseOnTheFourthBall()
    {
        Play.Table();
        float open = Play.Find("ClosingFlapLeft").transform.position.y;
        // Three entries leave the flaps in place; the fourth raises both by 0.3 and plays the
        // counter's sound.
        Play.Do("enter FlapCounter Ball1", "enter FlapCounter Ball1", "enter FlapCounter Ball1");
        Assert.Equal(open, Play.Find("ClosingFlapLeft").transform.position.y);
        Assert.Contains("sound FlapCounter plays", Play.Do("enter FlapCounter Ball1", "show"));
        Assert.Equal(open + 0.3f, Play.Find("ClosingFlapLeft").transform.position.y, 4);
        Assert.Equal(open + 0.3f, Play.Find("ClosingFlapRight").transform.position.y, 4);
    }

    [Fact]
    public void TheBallSpeedIsCappedAtTwelveKeepingItsDirection()
    {
        Play.Table();
        Play.Do("enter CannonBall Ball1");
        // The expected 12 split equally over y and z has a length of exactly 12, so only the speed
        // is clipped, not the direction.
        Play.Near(new Vector3(0f, 12f / Mathf.Sqrt(2f), 12f / Mathf.Sqrt(2f)), Play.Find("Ball1").rigidbody.velocity);
    }
}
