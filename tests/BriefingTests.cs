/*
 * Tests the mission briefing: saving the chosen level, lowering the canopy, the loading bar, the
 * VR info panel and the typed briefing text. Briefing builds mission2 with a Mission2 cockpit and,
 * when asked, a TypeWriter writing into a Text. The "level" PlayerPref it sets decides which level
 * loads and whether the typed text replaces the Inspector message.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BriefingTests
{
    Mission2 m2;
    Text text;

    // mission2 with its canopy, bar and VR info panel.
    void Briefing(string level, bool typeWriter)
    {
        Scene.Fresh("mission2");
        PlayerPrefs.SetString("level", level);
        Scene.MainCamera();
        m2 = Scene.Make<Mission2>("Cockpit");
        m2.Canopy = m2.gameObject.AddComponent<Animator>();
        m2.bar = Scene.Object("Bar").transform;
        m2.VrInfo = Scene.Object("VrInfo", false);
        m2.ButtonClick = new AudioClip();
        m2.CanopyDownSound = new AudioClip();
        if (!typeWriter) return;
        TypeWriter tw = m2.gameObject.AddComponent<TypeWriter>();
        // The tests expect this message to be replaced for "Scene6" and kept for "Scene2d".
        tw.message = "Inspector";
        tw.textComp = text = Scene.Make<Text>("Briefing");
    }

    [Fact]
    public void LoadLevelSavesItAndCanopyDownLoadsItWithABar()
    {
        Scene.Fresh("Missions");
        Scene.MainCamera();
        Mission menu = Scene.Make<Mission>("Menu");
        Mission m = null;
        // Builds the cockpit of the loaded mission2 scene and hands it out through m.
        Host.SceneBuilder = s =>
        {
            Scene.MainCamera();
            m = Scene.Make<Mission>("Cockpit");
            m.Canopy = m.gameObject.AddComponent<Animator>();
            m.bar = Scene.Object("Bar").transform;
            m.ButtonClick = new AudioClip();
            m.CanopyDownSound = new AudioClip();
        };
        Host.Step();
        menu.LoadLevel("Scene3");
        Host.Step();
        Assert.Equal("mission2", Application.loadedLevelName);
        Assert.Equal("Scene3", PlayerPrefs.GetString("level"));

        m.canopyDown();
        m.canopyDown();
        Assert.Equal(3, Host.clips.Count);
        Assert.Equal(1, m.Canopy.GetInteger("CockpitDown"));
        // At 0.025 s plus 4.95 s the bar is still full. After 0.1 s more it is at half, and after
        // 0.2 s more both loads are recorded: mission2, then Scene3.
        Host.Step(0.025f);
        Host.Run(4.95f);
        Assert.Equal(1f, m.bar.localScale.x);
        Host.Run(0.1f);
        Assert.Equal(0.5f, m.bar.localScale.x);
        Host.Run(0.2f);
        Assert.Equal(new[] { "mission2", "Scene3" }, Host.loads);
    }

    [Fact]
    public void Mission2ShowsVrInfoOnceAndLoadsSevenSecondsLater()
    {
        Briefing("Scene2", false);
        // The animator is removed, so the flow must run without a canopy.
        m2.Canopy = null;
        Host.Step();
        m2.canopyDown();
        // With 0.03 s steps, VrInfo must appear between about 2.45 and 2.55 s.
        Host.Run(2.45f, 0.03f);
        Assert.False(m2.VrInfo.activeSelf);
        Host.Run(0.1f, 0.03f);
        Assert.True(m2.VrInfo.activeSelf);
        m2.Load();
        // After Load, Scene2 must load between 6.9 and 7.9 s.
        Host.Run(6.9f, 0.03f);
        Assert.Empty(Host.loads);
        Host.Run(1f, 0.03f);
        Assert.Equal(new[] { "Scene2" }, Host.loads);
    }

    [Fact]
    public void TypeWriterTypesTheBriefingAndLowersTheCanopy()
    {
        Briefing("Scene6", true);
        Host.Step();
        // One character after the first step, and five after about one more second.
        Assert.Equal("O", text.text);
        Host.Run(1f, 0.03f);
        Assert.Equal("Our b", text.text);
        Host.Run(7.1f);
        Assert.Equal(1, m2.Canopy.GetInteger("CockpitDown"));
        Host.Run(2.5f);
        Assert.True(m2.VrInfo.activeSelf);
        Host.Run(7.2f);
        Assert.StartsWith("Our base is under attack \n take off", text.text);
        Assert.Equal(new[] { "Scene6" }, Host.loads);
    }

    [Fact]
    public void OtherLevelsKeepTheInspectorMessageAndTheCanopy()
    {
        Briefing("Scene2d", true);
        // Even after 30 s, "Scene2d" keeps the Inspector text and the canopy never lowers.
        Host.Run(30f);
        Assert.Equal("Inspector", text.text);
        Assert.Equal(0, m2.Canopy.GetInteger("CockpitDown"));
    }
}
