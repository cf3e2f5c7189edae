/*
 * Exercises the flipper controls. A ball placed in a flipper's trigger is launched when the key
 * goes down, with a velocity built from the ball's offset to a reference object. The tests then
 * check the flipper's turn and where the ball sits after release. The last test confirms that a
 * press with no ball only rotates the flipper.
 */
using UnityEngine;
using Xunit;

public class FlipperTests
{
    [Fact]
    public void TheLeftFlipperLaunchesTheBallOnItAndTurnsBackOnRelease()
    {
        Play.Table();
        Play.Do("enter TriggerControlLeft Ball1");
        Vector3 ball = Play.Find("Ball1").rigidbody.position, reference = Play.Find("ReferenceLeft").transform.position;
        // newx and newy are the ball's offset from the left reference, with the y part scaled by
        // 1.4142; the expected launch velocity below is built from them.
        float newx = reference.x - ball.x, newy = 1.4142f * (reference.y - ball.y);
        Assert.Contains("sound MoveLeftActuator plays", Play.Do("press left", "show"));
        // fuerza times the cosine of the angle is newx, and times its sine newy.
        Vector3 launched = new Vector3(-20 * newy, 15 * newx, -15 * newx);
        Play.Near(launched, Play.Find("Ball1").rigidbody.velocity);
        // By the time the press returns, the ball is expected to have moved by 0.05 times its
        // launch velocity.
        Play.Near(ball + launched * 0.05f, Play.Find("Ball1").rigidbody.position);
        Assert.Equal(-60f, Play.Find("MoveLeftActuator").transform.eulerAngles.y);
        Play.Do("release left");
        // Release shifts the ball by a fixed (0, -0.5, 0.5) and leaves its z velocity at 5.
        Play.Near(ball + launched * 0.05f + new Vector3(0f, -0.5f, 0.5f), Play.Find("Ball1").rigidbody.position);
        Assert.Equal(5f, Play.Find("Ball1").rigidbody.velocity.z);
        Assert.Equal(0f, Play.Find("MoveLeftActuator").transform.eulerAngles.y);
    }

    [Fact]
    public void TheRightFlipperLaunchesTheBallOnItAndTurnsBackOnRelease()
    {
        Play.Table();
        Play.Do("enter TriggerControlRight Ball1");
        Vector3 ball = Play.Find("Ball1").rigidbody.position, reference = Play.Find("ReferenceRight").transform.position;
        // The right side mirrors the left: the x offset is taken the other way round and the sign
        // of the x velocity flips.
        float newx = ball.x - reference.x, newy = 1.4142f * (reference.y - ball.y);
        Play.Do("press /");
        Vector3 launched = new Vector3(20 * newy, 15 * newx, -15 * newx);
        Play.Near(launched, Play.Find("Ball1").rigidbody.velocity);
        Play.Near(ball + launched * 0.05f, Play.Find("Ball1").rigidbody.position);
        Assert.Equal(60f, Play.Find("MoveRightActuator").transform.eulerAngles.y);
        Play.Do("release /");
        Assert.Equal(0f, Play.Find("MoveRightActuator").transform.eulerAngles.y);
        Assert.Equal(5f, Play.Find("Ball1").rigidbody.velocity.z);
    }

    [Fact]
    public void TheUpperFlippersPushTheBallOnThemAlongTheirAxis()
    {
        Play.Table();
        Play.Do("enter TriggerControlLeftTop Ball1");
        Play.Do("press z");
        Assert.Equal(-90f, Play.Find("MoveLeftCilinder").transform.eulerAngles.x);
        Assert.Equal(-60f, Play.Find("BallKicker").transform.eulerAngles.y);
        Play.Do("release z");
        Assert.Equal(0f, Play.Find("MoveLeftCilinder").transform.eulerAngles.x);
        Vector3 ball = Play.Find("Ball1").rigidbody.position;
        // The cylinder's release sets y and z to 0, then the kicker's shifts them by 0.5.
        Play.Near(new Vector3(ball.x, -0.5f, 0.5f), ball);
    }

    [Fact]
    public void APressWithNoBallOnlyTurnsTheFlipper()
    {
        Play.Table();
        Play.Do("press z");
        Assert.Equal(-60f, Play.Find("MoveLeftActuator").transform.eulerAngles.y);
        Play.Near(new Vector3(), Play.Find("Ball1").rigidbody.velocity);
    }
}
