/*
 * Exercises a mission's outcomes and in-game UI. Level builds a fresh level with the ads set up, a
 * Player and enemies tagged EnemyJet, a target moving through three waypoints at a given speed, a
 * guided launcher, and the voice source with its clips. It adds the gui controller with its timer,
 * menus, meters and guided-fire buttons, then steps once. The tests cover winning and unlocking,
 * staged wins through a final camera and AdScene, escape or loss, pause and its ads, the bundle
 * panel, gamepad menu navigation, the countdown voice cues, and the radar toggle.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionOutcomeTests
{
    gui g;
    Timer timer;
    GameObject player, enemy;
    /// <summary>
    /// Each clip is two seconds long. The tests compare Host.clips against these instances to tell
    /// which voice cues played and in what order.
    /// </summary>
    AudioClip won = C("won"), escaped = C("escaped"), one = C("one"), min = C("60"), s30 = C("30"), s10 = C("10");

    static AudioClip C(string n) { return new AudioClip { name = n, length = 2 }; }
    static GameObject O(string n = "Panel", bool on = false) { return Scene.Object(n, on); }
    static Text T() { return Scene.Make<Text>("Text"); }
    static Button B() { return Scene.Make<Image>("Button").gameObject.AddComponent<Button>(); }
    static GameObject[] Items() { return new[] { B().gameObject, B().gameObject, B().gameObject }; }
    /// <summary>
    /// Creates an active waypoint at the given z on the line x 0, y 0. Level places them at 10, 20
    /// and 30.
    /// </summary>
    static Transform W(float z) { Transform w = O("Waypoint", true).transform; w.position = new Vector3(0, 0, z); return w; }

    // A level scene: HUD, target on its path, voice, guided launcher.
    void Level(string scene, float speed = 0, float gameTime = 100, int enemies = 1)
    {
        Scene.Fresh(scene);
        // Gamepad status is static, so each level clears it. The gamepad test sets it and clears
        // it again at the end.
        PlayerControlsSwitch.isGamePadStatus = false;
        AdsManager.Instance.initAdmobBanner("banner");
        AdsManager.Instance.initLargeNativeAd("large", 280, 250, default);
        player = Scene.Object("Player", true, "Player");
        // At this player height the altimeter is expected to read " 120ft".
        player.transform.position = new Vector3(0, 12.7f, 0);
        for (int i = 0; i < enemies; i++) enemy = Scene.Object("Enemy", true, "EnemyJet");
        hoMove1 mover = Scene.Make<hoMove1>("Target");
        mover.tag = "Mover"; mover.speed = speed;
        mover.waypoints = new[] { W(10), W(20), W(30) };
        Scene.Make<WeaponLauncher>("Guided").tag = "guided";
        CommandSounds cva = Scene.Make<CommandSounds>("cva");
        cva.tag = "cva"; cva.gameObject.AddComponent<AudioSource>();
        cva.MissionAccomplished = won; cva.TargetEscaped = escaped; cva.OnetrgtRemaining = one;
        cva.oneMinLeft = min; cva.ThirtySecleft = s30; cva.tensecRemaining = s10;
        g = Scene.Make<gui>("GameController");
        timer = g.gameObject.AddComponent<Timer>(); timer.gameTime = gameTime;
        timer.mins = T(); timer.secs = T(); timer.MilliSecs = T();
        g.gameObject.AddComponent<CameraSwitch>().CrossHairCam = O("Crosshair camera", true);
        // gui only clears its fire flag; FireController runs in its own job.
        g.gameObject.AddComponent<FireController>().enabled = false;
        g.EndPoint = 2;
        g.MC = g.MCmenu = O(); g.MF = g.MFmenu = O(); g.PauseMenu = g.Pmenu = O(); g.MainMenu = O();
        g.MCmenuItems = Items(); g.MFmenuItems = Items(); g.PmenuItems = Items(); g.MainMenuItems = Items();
        g.TopBar = O("TopBar", true); g.Altmeter = O(); g.Speedmeter = O(); g.finalCam = O();
        g.GMissileBundle = O(); g.MissileBundle = O(); g.BoosterBundle = O();
        g.speedText = T(); g.AltitudeText = T();
        g.GuidedFire = B(); g.GuidedFireFiller = B(); g.Filler = Scene.Make<Animator>("Filler");
        Host.Step();
    }

    [Fact]
    public void WinUnlocksNextLevelSavesStarsAndShowsMeters()
    {
        // With two enemies, destroying one leaves one, so after 25 s only the one-target-remaining
        // cue has played. Destroying the last enemy wins within 0.1 s.
        Level("Scene2", enemies: 2);
        Assert.True(g.Altmeter.activeSelf && g.AltitudeText.text == " 120ft");
        Assert.Matches("^5[0-9][0-9]KN$", g.speedText.text);
        Object.Destroy(enemy);
        Host.Run(25);
        Assert.Equal(new[] { one }, Host.clips);
        Object.Destroy(GameObject.FindGameObjectWithTag("EnemyJet"));
        Host.Run(0.1f);
        Assert.True(g.MC.activeSelf && !g.TopBar.activeSelf);
        // Winning Scene2 is expected to unlock level 3, save star2 as 0.75, show the complete menu
        // and hide the top bar.
        Assert.Equal(3, PlayerPrefs.GetInt("UnLockedLevel"));
        Assert.Equal(0.75f, PlayerPrefs.GetFloat("star2"), 2);
        // The c key is expected to hide the altitude and speed meters.
        Host.Press("c");
        Host.Run(0.1f);
        Assert.False(g.Altmeter.activeSelf || g.Speedmeter.activeSelf);
        g.next();
        Host.Step();
        // next saves Scene3 as the level and loads mission2.
        Assert.True(PlayerPrefs.GetString("level") == "Scene3" && Application.loadedLevelName == "mission2");
    }

    [Theory]
    [InlineData("Scene1d", 23, 1500)]
    [InlineData("Scene5", 20, 0)]
    public void StagedWinPlaysVoicePaysCashAndGoesThroughAdScene(string scene, int next, int cash)
    {
        // With a MissionComplete object present, the win first shows the final camera and removes
        // the crosshair camera. By 4.5 s the complete menu shows, time is stopped, the won cue has
        // played and the cash is paid. 4.5 s later AdScene loads with the next scene number saved.
        Level(scene);
        Scene.Object("Final", true, "MissionComplete");
        Object.Destroy(enemy);
        Host.Run(1);
        Assert.True(g.finalCam.activeSelf && !g.MC.activeSelf && GameObject.Find("Crosshair camera") == null);
        Host.Run(3.5f);
        Assert.True(g.MC.activeSelf && !g.finalCam.activeSelf && Time.timeScale == 0);
        Assert.Equal(new[] { won }, Host.clips);
        Assert.Equal(cash, PlayerPrefs.GetInt("cash"));
        Host.Run(4.5f);
        Assert.Equal(new[] { "AdScene" }, Host.loads);
        Assert.Equal(next, PlayerPrefs.GetInt("SceneNumber"));
    }

    [Fact]
    public void EscapeOrLossFailsAndReplaysThroughAdScene()
    {
        // A target moving at speed 20 finishes its 30-unit path within 1.5 s. That fails the
        // mission, plays the escaped cue, sets MFail, and loads AdScene with time running.
        Level("Scene3", 20);
        Host.Run(1.5f);
        Assert.Equal(new[] { "AdScene" }, Host.loads);
        Assert.True(PlayerPrefs.GetInt("SceneNumber") == 18 && gui.MFail && Time.timeScale == 1);
        Assert.Equal(new[] { escaped }, Host.clips);
        // With the target still, pausing first means destroying the player loads nothing.
        // Unpausing with escape then fails to AdScene, and no voice cue plays.
        Level("Scene3");
        Host.Press("escape");
        Host.Run(0.5f);
        Object.Destroy(player);
        Host.Run(1);
        Assert.Empty(Host.loads);
        Host.Press("escape");
        Host.Run(0.1f);
        Assert.Equal(new[] { "AdScene" }, Host.loads);
        Assert.Empty(Host.clips);
    }

    void Back() { Host.Press("escape"); Host.Step(); }

    [Fact]
    public void PauseShowsAdsAndStopsTimeUnpauseRestores()
    {
        Level("Scene1");
        AdsManager ads = AdsManager.Instance;
        // The filler is set to green to check that unpausing restores the filler's own color while
        // the guided-fire image returns to white.
        Color filler = g.GuidedFireFiller.image.color = Color.green;
        Host.Press("escape");
        Host.Run(0.5f);
        Assert.True(gui.p && g.PauseMenu.activeSelf && !g.TopBar.activeSelf);
        // Pausing is expected to set the time scale to 0.001 rather than 0, show both ads, and
        // make the guided-fire image transparent.
        Assert.True(ads.banner.showing && ads.largeNative.showing && Time.timeScale == 0.001f);
        Assert.Equal(0f, g.GuidedFire.image.color.a);
        Back();
        Assert.False(gui.p || g.PauseMenu.activeSelf || ads.banner.showing || ads.largeNative.showing);
        Assert.True(g.TopBar.activeSelf && Time.timeScale == 1);
        Assert.Equal(Color.white, g.GuidedFire.image.color);
        Assert.Equal(filler, g.GuidedFireFiller.image.color);
        // Calling pause and unpause directly is expected to behave as escape does.
        g.pause();
        Host.Run(0.2f);
        g.unpause();
        Host.Run(0.5f);
        Assert.False(gui.p || ads.banner.showing || ads.largeNative.showing);
        Assert.Equal(1, Time.timeScale);
        g.pause();
        Host.Run(0.5f);
        // Menu, called from the pause menu, loads menu2 with the banner hidden and time restored.
        g.Menu();
        Host.Step();
        Assert.True(Application.loadedLevelName == "menu2" && !ads.banner.showing && Time.timeScale == 1);
    }

    [Fact]
    public void BackClosesBundleAndWinWaitsForIt()
    {
        Level("Scene1");
        // UnLockedLevel starts at 5, and a Scene1 win is expected to leave it at 5.
        PlayerPrefs.SetInt("UnLockedLevel", 5);
        PlayerPrefs.SetInt("guidedmissile", 5);
        g.GMissileBundle.SetActive(true);
        Object.Destroy(enemy);
        // While the bundle is open, the win waits and MC stays hidden. The first escape closes the
        // bundle without pausing and gives guided ammo 5 from the preference. The second escape
        // lets the win show.
        Host.Run(0.5f);
        Assert.False(g.MC.activeSelf);
        Back();
        Assert.True(!g.GMissileBundle.activeSelf && !gui.p && g.GuidedMissile.Ammo == 5);
        Back();
        Assert.True(g.MC.activeSelf && !g.PauseMenu.activeSelf && PlayerPrefs.GetInt("UnLockedLevel") == 5);
    }

    void Pad(float x) { Host.Axis("Horizontal", x); Host.Step(); }

    [Fact]
    public void GamepadStepsThroughPauseMenu()
    {
        Level("Scene1");
        PlayerControlsSwitch.isGamePadStatus = true;
        PlayerPrefs.SetInt("remove_ads", 1);
        // Joystick button 11 pauses the game, and with remove_ads set no banner shows.
        Host.Press("joystick button 11");
        Host.Run(0.5f);
        Assert.False(AdsManager.Instance.banner.showing);
        Button[] items = System.Array.ConvertAll(g.PmenuItems, i => i.GetComponent<Button>());
        Assert.True(items[0].interactable && !items[1].interactable);
        // Two steps with the axis held at 1 move the selection only once, from item 0 to 1. Two
        // presses of -1, each after releasing the axis, go from 1 to 0 and then wrap to item 2.
        Pad(1); Pad(1);
        Assert.True(items[1].interactable && !items[0].interactable);
        Pad(0); Pad(-1); Pad(0); Pad(-1);
        Assert.True(items[2].interactable && !items[0].interactable);
        // Joystick button 0 activates item 2, which is expected to reload Scene1 with time
        // restored.
        Host.Press("joystick button 0");
        Host.Step();
        PlayerControlsSwitch.isGamePadStatus = false;
        Assert.True(Host.loads[0] == "Scene1" && Time.timeScale == 1);
    }

    string Clock() { return timer.mins.text + " " + timer.secs.text + " " + timer.MilliSecs.text; }

    [Fact]
    public void TimerCountsDownWithItsVoiceCues()
    {
        Level("Scene1", gameTime: 61.5f);
        // 61.5 s shows as 01 minute, 01 second, and 50 for the half second.
        Assert.Equal("01 01 50", Clock());
        // Running past the full time plays the one-minute, thirty-second and ten-second cues in
        // that order and stops the clock at zero.
        Host.Run(62, 0.25f);
        Assert.Equal(new[] { min, s30, s10 }, Host.clips);
        Assert.Equal("00 00 00", Clock());
    }

    [Fact]
    public void RadarDisableTurnsTheRadarOffAndOn()
    {
        Scene.Fresh("Scene1");
        RadarSystem radar = Scene.Make<RadarSystem>("Player");
        radar.tag = "Player";
        GameObject map = Scene.Make<RadarDisable>("Map").gameObject;
        // RadarDisable is expected to disable the Player's radar while its own object is active
        // and to enable it again when that object is deactivated.
        Host.Step();
        Assert.False(radar.enabled);
        map.SetActive(false);
        Assert.True(radar.enabled);
        map.SetActive(true);
        Assert.False(radar.enabled);
    }
}
