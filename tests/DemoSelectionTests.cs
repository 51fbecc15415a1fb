/*
 * Exercises the demo selection screen. Demos rebuilds the scene with a chosen DemoLock preference,
 * wires the screen's panels, locks and buttons, and steps once so the screen applies the lock
 * before anything is checked. The tests check which demos are open for each lock value, that
 * choosing a demo shows the info panel and loads its scene only after seven seconds, and that
 * escape returns to menu2.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DemoSelectionTests
{
    DemoSelectionScene demos;

    /// <summary>
    /// DemoLock is written only when positive, so Demos(0) writes no value. Button 1 starts
    /// non-interactable, so a passing check shows that the screen itself enabled it during the
    /// final step.
    /// </summary>
    void Demos(int demoLock)
    {
        Scene.Fresh("DemoSceneSelection");
        if (demoLock > 0) PlayerPrefs.SetInt("DemoLock", demoLock);
        demos = Scene.Make<DemoSelectionScene>("Demos");
        demos.Vrinfo = Scene.Object("VrInfo", false);
        demos.Text1 = Scene.Object("Text1", false);
        demos.Text2 = Scene.Object("Text2");
        demos.Lock1 = Scene.Object("Lock1");
        demos.Lock2 = Scene.Object("Lock2", false);
        demos.b1 = Scene.Make<Button>("Demo1");
        demos.b2 = Scene.Make<Button>("Demo2");
        demos.b1.interactable = false;
        demos.cmingSoon = Scene.Object("ComingSoon");
        Host.Step();
    }

    [Fact]
    public void OpenDemoShowsInfoAndLoadsAfterSevenSeconds()
    {
        Demos(2);
        Assert.True(demos.Text1.activeSelf && !demos.Lock1.activeSelf && demos.b1.interactable);
        Assert.True(!demos.Text2.activeSelf && demos.Lock2.activeSelf && !demos.b2.interactable && !demos.cmingSoon.activeSelf);
        demos.Demo("SceneDemo 1");
        Assert.True(demos.Vrinfo.activeSelf);
        // At 6.9 s after choosing, nothing has loaded yet. The next 0.2 s crosses seven seconds,
        // and the scene named in the Demo call loads.
        Host.Run(6.9f);
        Assert.Empty(Host.loads);
        Host.Run(0.2f);
        Assert.Equal(new[] { "SceneDemo 1" }, Host.loads);
    }

    [Fact]
    public void DemoLockValuesLockOrOpenDemosAndBackOpensMenu()
    {
        Demos(1);
        Assert.False(demos.Text2.activeSelf || demos.cmingSoon.activeSelf || demos.b2.interactable);
        Assert.True(demos.Lock2.activeSelf);
        Demos(3);
        Assert.True(demos.Text1.activeSelf && demos.b1.interactable && demos.b2.interactable && demos.cmingSoon.activeSelf);
        Assert.False(demos.Lock1.activeSelf || demos.Lock2.activeSelf);
        // With no DemoLock written here, the second demo and the coming-soon panel are expected
        // open, as they are with a lock value of 3.
        Demos(0);
        Assert.True(demos.Text2.activeSelf && demos.b2.interactable && demos.cmingSoon.activeSelf);
        Host.Press("escape");
        Host.Step();
        Assert.Equal("menu2", Application.loadedLevelName);
    }
}
