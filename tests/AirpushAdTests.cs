/*
 * Exercises the Airpush ad flow: requesting, caching and showing 2D, 360 and overlay ads,
 * reporting errors, and the scene each path returns to. Player and Listener are shared builders
 * that AdRotationTests also uses. Player makes a player object with a VideoPlaybackBehaviour child
 * and passes it to Host.Prefab. Listener wires an AdListenerManager with reference points, both
 * players, the overlay, the loader and an error handler with its text. A shown ad appears as a
 * clone such as "Vast2D(Clone)", and destroying that clone is how a test ends the ad.
 */
using AirpushSDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AirpushAdTests
{
    /// <summary>
    /// The VideoPlaybackBehaviour child is what the tests later check for urlReady.
    /// </summary>
    public static GameObject Player<T>(string name) where T : Component
    {
        GameObject go = Scene.Make<T>(name).gameObject;
        Scene.Make<VideoPlaybackBehaviour>("Video", go.transform);
        return Host.Prefab(go);
    }

    public static AdListenerManager Listener()
    {
        AdListenerManager l = Scene.Make<AdListenerManager>("Listener");
        l.m_Vast2DRef = Scene.Object("Ref2D").transform;
        l.m_Vast3DRef = Scene.Object("Ref3D").transform;
        l.m_OverlayRef = Scene.Object("RefOverlay");
        // Both players come from Player, so a shown ad is found by clone name, for example
        // "Vast3D(Clone)".
        l.m_VideoPlayer2D = Player<Vast2DManager>("Vast2D");
        l.m_VideoPlayer360 = Player<Vast3DManager>("Vast3D");
        l.m_Overlay = Scene.Make<OverlayAdManager>("Overlay").gameObject;
        l.m_Loader = Scene.Object("Loader");
        l.m_MessageHandler = Scene.Make<ErrorMessageHandler>("Error");
        l.m_MessageHandler.m_ErrorText = Scene.Make<Text>("ErrorText");
        return l;
    }

    [Fact]
    public void RequestedAdShowsAs360PlayerAndClosingGoesToSceneZero()
    {
        Scene.Fresh("SceneDemo");
        Scene.Make<DemoAdCall>("Call").m_adManager = Scene.Make<CallAdManager>("Manager");
        Host.Step();
        Host.Step();
        // Two steps after start, exactly one 360 ad, "vast3d", must be cached.
        Assert.Equal(new[] { "vast3d" }, AirPushAdHelper.cached);

        AdListenerManager l = null;
        // The builder acts only for "SceneDemo 1". It captures the new listener in l so the test
        // can subscribe after the load step.
        Host.SceneBuilder = s =>
        {
            if (s != "SceneDemo 1") return;
            l = Listener();
            DemoAdShow show = Scene.Make<DemoAdShow>("Show");
            show.m_AdListener = l;
            show.m_adManager = Scene.Make<CallAdManager>("Manager");
        };
        Application.LoadLevel("SceneDemo 1");
        Host.Step();
        int started = 0;
        // Subscribed after the load step but before the show steps, so started counts only this
        // show, which must happen once.
        l.OnAdStarted += () => started++;
        Host.Step();
        Host.Step();
        GameObject ad = GameObject.Find("Vast3D(Clone)");
        Assert.True(ad.GetComponentInChildren<VideoPlaybackBehaviour>().urlReady);
        Assert.Equal(1, started);
        Assert.False(l.m_Loader.activeSelf);
        Object.Destroy(ad);
        Host.Step();
        // Closing the 360 ad shown by DemoAdShow must load "Splash".
        Assert.Equal("Splash", Application.loadedLevelName);
    }

    [Fact]
    public void Received2DAndOverlayAdsBuildTheirPlayersAndReportDestruction()
    {
        Scene.Fresh("SceneDemo 1");
        AdListenerManager l = Listener();
        CallAdManager m = Scene.Make<CallAdManager>("Manager");
        Host.Step();
        int destroyed = 0;
        l.OnAdDestroyed += () => destroyed++;
        m.call_Vast2D();
        Host.Step();
        // Shows the 2D ad cached one step earlier; its clone's video must have its url ready.
        m.call_ShowCachedAd();
        Host.Step();
        Assert.True(GameObject.Find("Vast2D(Clone)").GetComponentInChildren<VideoPlaybackBehaviour>().urlReady);

        m.call_Overlay();
        Host.Step();
        m.call_ShowCachedAd();
        Host.Step();
        OverlayAdManager overlay = GameObject.Find("Overlay(Clone)").GetComponent<OverlayAdManager>();
        Assert.True(overlay.overlayShown && overlay.overlayClickable);
        Object.Destroy(overlay.gameObject);
        Host.Step();
        // The Vast2D clone is never destroyed, so the single counted destruction is the overlay's.
        Assert.Equal(1, destroyed);
    }

    [Fact]
    public void ErrorShowsMessageForFourSecondsAndDemoAdShowGoesToSceneZero()
    {
        Scene.Fresh("SceneDemo 1");
        AdListenerManager l = Listener();
        CallAdManager m = Scene.Make<CallAdManager>("Manager");
        GameObject error = l.m_MessageHandler.gameObject;
        Host.Step();
        Assert.False(error.activeSelf);
        // Nothing is cached, so the show fails. The error object turns on with text starting
        // "ON_ERROR:", and the loader turns off.
        m.call_ShowCachedAd();
        Host.Step();
        Assert.True(error.activeSelf);
        Assert.StartsWith("ON_ERROR:", l.m_MessageHandler.m_ErrorText.text);
        Assert.False(l.m_Loader.activeSelf);
        // 3.9 s and then 0.2 s bracket the four-second display: the error is still on at 3.9 s and
        // off by 4.1 s.
        Host.Run(3.9f);
        Assert.True(error.activeSelf);
        Host.Run(0.2f);
        Assert.False(error.activeSelf);

        Host.Building();
        DemoAdShow show = Scene.Make<DemoAdShow>("Show");
        show.m_AdListener = l;
        show.m_adManager = m;
        Host.Step();
        Host.Step();
        // A DemoAdShow using the same empty manager must also end on "Splash" two steps later.
        Assert.Equal("Splash", Application.loadedLevelName);
    }

    [Fact]
    public void PlayerAdsBringTheMenuBackWhenClosedAndBackQuits()
    {
        Scene.Fresh("GVR Ad Scene");
        MenuManager menu = Scene.Make<MenuManager>("Menu");
        menu.menu = Scene.Object("MainMenu", false);
        CallAirPushVideoAd call = Scene.Make<CallAirPushVideoAd>("Call");
        call.m_Menu = menu;
        call.m_Vast2DRef = Scene.Object("Ref2D");
        call.m_Vast3DRef = Scene.Object("Ref3D");
        call.m_VideoPlayer2D = Player<Vast2DManager>("Vast2D");
        call.m_VideoPlayer360 = Player<Vast3DManager>("Vast3D");
        Host.Step();
        // The menu starts hidden, and closing each player ad must bring it back.
        call.Call_VideoAds();
        Host.Step();
        Host.Step();
        GameObject ad = GameObject.Find("Vast2D(Clone)");
        Assert.True(ad.GetComponentInChildren<VideoPlaybackBehaviour>().urlReady);
        Object.Destroy(ad);
        Host.Step();
        Assert.True(menu.menu.activeSelf);

        // Hidden again so that the 360 player is checked on its own.
        menu.menu.SetActive(false);
        call.Call_immersive360VideoAds();
        Host.Step();
        Host.Step();
        Object.Destroy(GameObject.Find("Vast3D(Clone)"));
        Host.Step();
        Assert.True(menu.menu.activeSelf);
        // Escape must end with Host.quit set.
        Host.Press("escape");
        Host.Step();
        Assert.True(Host.quit);
    }

    [Fact]
    public void ExperienceAdIsRequestedTwoSecondsAfterStart()
    {
        Scene.Fresh("CubeDemoScene");
        Scene.Make<experianceAds>("Ads").myObj = Scene.Make<CallAdManager>("Manager");
        // 1.9 s is before the two-second mark and 2.2 s is after it, so the cache must go from
        // empty to a single "vast3d".
        Host.Run(1.9f);
        Assert.Empty(AirPushAdHelper.cached);
        Host.Run(0.3f);
        Assert.Equal(new[] { "vast3d" }, AirPushAdHelper.cached);
    }
}
