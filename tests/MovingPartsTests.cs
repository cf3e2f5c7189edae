/*
 * Samples moving parts over simulated time: the switchers, a rotating object, a spinner, and a
 * light-map material whose texture follows the clock.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MovingPartsTests
{
    static float Turn(string name) => Play.Find(name).transform.eulerAngles.y;

    [Fact]
    public void SwitchersSwingEachSecond()
    {
        Play.Table();
        List<(float, float, float)> seen = new List<(float, float, float)>();
        for (int frame = 0; frame < 200; frame++)
        {
            Play.Do("wait 0.02");
            (float, float, float) now = (Turn("SwitcherControl"), Turn("SwitcherControl2"), Turn("SwitcherControl4"));
            // Only changes are recorded, so 200 frames of 0.02 s (4 s) reduce to the distinct
            // poses in order, in which the second switcher swings the other way on its second
            // swing.
            if (seen.Count == 0 || seen[^1] != now) seen.Add(now);
        }
        Assert.Equal(new[] { (0f, 0f, 0f), (50f, 50f, -50f), (0f, 0f, 0f), (50f, -50f, -50f), (0f, 0f, 0f) }, seen);
    }

    [Fact]
    public void RotatingPartsTurnAndTheLightMapsCycle()
    {
        Play.Table();
        float spinner = Turn("BounceSpfrout"), turned = Turn("RotateObject");
        Play.Do("wait 1");
        Assert.Equal(turned + 90f, Turn("RotateObject"), 1);
        Assert.NotEqual(spinner, Turn("BounceSpfrout"));
        Material lights = Play.Find("ChangeLights").GetComponent<Renderer>().material;
        // The light-map texture name is expected to follow the whole seconds of Time.time modulo
        // 7.
        Assert.Equal("alpha 0" + (int)(Time.time % 7), lights.GetTexture("_LightMap").name);
        Play.Do("wait 1");
        Assert.Equal("alpha 0" + (int)(Time.time % 7), lights.GetTexture("_LightMap").name);
    }
}
