/*
 * Traces Splash with half-second steps: no scene loads through 4 s of game time. From 4.5 s the
 * bar's x scale grows 0.5 each step, giving 0.5, 1 and then 1.5 at 5.5 s, while y keeps 0.2. At
 * 5.5 s menu2 opens.
 */
using UnityEngine;
using Xunit;

public class SplashTests
{
    [Fact]
    public void SplashLoadsTheMenuAfterItsDelayAndStretchesTheBar()
    {
        Scene.Fresh("Splash");
        Splash splash = Scene.Make<Splash>("Splash");
        Transform bar = Scene.Object("Bar").transform;
        bar.localScale = new Vector3(1f, 0.2f, 1f);
        splash.bar = bar;
        Host.Step(0.5f);
        Host.Run(3f, 0.5f);
        Host.Step(0.5f);
        Assert.Equal(1f, bar.localScale.x);
        Assert.Empty(Host.loads);
        Host.Step(0.5f);
        Assert.Equal(0.5f, bar.localScale.x);
        Host.Step(0.5f);
        Assert.Equal(1f, bar.localScale.x);
        Host.Step(0.5f);
        Assert.Equal(1.5f, bar.localScale.x);
        Assert.Equal(0.2f, bar.localScale.y);
        Assert.Equal(new[] { "menu2" }, Host.loads);
        Assert.Equal("menu2", Application.loadedLevelName);
    }
}
