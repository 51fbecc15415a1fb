/*
 * Exercises the interstitial ad flow. Game resets the ad scene for Android or another platform,
 * with or without an ad fill, and clears AdManager's static interstitialAd. It then registers
 * Build to construct the interstitial scene whenever that scene loads, and runs a preloader
 * together with the component that starts the interstitial. The tests cover a preloaded cube ad
 * that returns to the game scene when it ends, a failed preload, a panorama video ad, the close
 * and back buttons, and the scene buttons of clickManagr.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class InterstitialTests
{
    InterstitialConfig config;
    GameObject cube;
    ButtonConfig360 back;
    InterstitialVideoTest test;

    void Build(string scene)
    {
        // Build is called for each scene load and constructs objects only for the interstitial
        // scene.
        if (scene != "InterstitialScene") return;
        Scene.MainCamera();
        config = Scene.Make<InterstitialConfig>("InterstitialConfig");
        Scene.Make<SwitchAds>("SwitchAds");
        cube = VrCubeAdTests.Cube();
        config.eventSystem = cube.GetComponent<AdvrEventSystem>();
        config.cubeManager = cube.GetComponent<CubeManager>();
        config.advrCube = cube;
        config.panoSphere = Scene.Object("PanoSphere", false);
        config.panoSphere.AddComponent<GvrVideoPlayerTexture>().VideoDuration = 2000;
        config.cubeRoom = Scene.Object("CubeRoom");
        config.intersitialCloseButton = VrCubeAdTests.Button(Scene.Object("Close"));
        // The back button gets the gaze button wiring plus ButtonConfig360, with the config, the
        // cube's notification manager, the gaze button's loading bar and a triggered texture. Its
        // scale, bar and notifications are checked later.
        back = VrCubeAdTests.Button(Scene.Object("Back")).gameObject.AddComponent<ButtonConfig360>();
        back.config = config;
        back.notificationManager = cube.GetComponent<NotificationCubeMode>();
        back.loadingBar = back.GetComponent<GazeButton>().loadingBar;
        back.buttonTriggeredTexture = new Texture2D(512, 256);
    }

    static void At(string scene) => Assert.Equal(scene, Application.loadedLevelName);

    void Game(bool android, bool fill, string type = null)
    {
        VrCubeAdTests.Fresh("GVR Ad Scene", android);
        if (fill) VrCubeAdTests.Ad("unit", type);
        PlayerPrefs.SetInt("SceneNumber", 16); // Scene1
        // The private static ad is cleared through reflection so that no interstitial loaded by an
        // earlier test remains.
        typeof(AdManager).GetField("interstitialAd", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Host.SceneBuilder = Build;
        InterstitialPreloader p = Scene.Make<InterstitialPreloader>("Preloader");
        p.gameObject.AddComponent<AdvrEventSystem>();
        CubeSettings s = p.gameObject.AddComponent<CubeSettings>();
        s.NativeAdUnitId = "unit"; s.TemplateId = "tpl";
        test = Scene.Make<InterstitialVideoTest>("Interstitial");
        test.preloader = p;
        // 0.2 s lets the preloader finish or fail before the tests inspect isInterstitialLoaded
        // and the log.
        Host.Run(0.2f);
    }

    [Fact]
    public void PreloadedAdStartsTheCubeAndItsEndReturns()
    {
        Game(true, true);
        Assert.True(InterstitialVideoTest.isInterstitialLoaded);
        // Preloading the ad is expected to make no WWW request.
        Assert.Empty(WWW.requested);
        test.StartInterstitial();
        Host.Run(0.5f);
        At("InterstitialScene");
        Assert.True(cube.GetComponent<VideoCubeMode>().IsActive());
        Assert.Single(GoogleMobileAds.Api.NativeAdRegistry.requests);
        // Counting from StartInterstitial, the cube ad is still showing at 15 s and is back in
        // Scene1 by 15.5 s.
        Host.Run(14.5f);
        At("InterstitialScene");
        Host.Run(0.5f);
        At("Scene1");
    }

    [Fact]
    public void NoFillStaysAndAFailedInterstitialReturns()
    {
        Game(false, false);
        Assert.False(InterstitialVideoTest.isInterstitialLoaded);
        Assert.Contains("Interstitial Scene preload failed.", Host.log);
        test.StartInterstitial();
        Host.Step();
        // With no fill, StartInterstitial loads nothing. clickManagr then opens the scene
        // directly, and the OnAdFailed message sends it back to Scene1.
        Assert.Empty(Host.loads);
        Scene.Make<clickManagr>("Click").interstitialAD();
        Host.Run(0.2f);
        cube.SendMessage("OnAdFailed", null); // the hide animation's event
        Host.Step();
        At("Scene1");
    }

    [Fact]
    public void PanoAdPlaysOnTheSphereAndReturnsAfterItEnds()
    {
        Game(true, true, "PANO_VIDEO");
        test.StartInterstitial();
        Host.Run(0.2f);
        var pano = config.panoSphere.GetComponent<GvrVideoPlayerTexture>();
        Assert.True(config.panoSphere.activeSelf && !config.cubeRoom.activeSelf && pano.IsPlaying);
        Assert.Equal(VrCubeAdTests.Url + "v", pano.videoURL);
        // Counting from StartInterstitial, the panorama ad is still in the interstitial scene at
        // 7.7 s and has returned by 8.4 s.
        Host.Run(7.5f);
        At("InterstitialScene");
        Host.Run(0.7f);
        At("Scene1");
    }

    [Fact]
    public void CloseAndBackButtonsLeaveTheInterstitial()
    {
        Game(false, true);
        test.StartInterstitial();
        Host.Run(0.2f);
        config.intersitialCloseButton.OnGazeTrigger();
        Host.Step();
        At("Scene1");

        Application.LoadLevel("InterstitialScene"); // the game opens it again
        Host.Run(0.2f);
        // Triggering back is expected to enlarge the button to scale 2, hide its loading bar and
        // leave three notifications. The scene then returns to Scene1 between 3.9 and 4.1 s later.
        back.GetComponent<GazeButton>().OnGazeTrigger();
        Assert.Equal(2f, back.transform.localScale.x);
        Assert.False(back.loadingBar.activeSelf);
        Assert.Equal(3, AdvrNotificationHelper.getNotifications().Count);
        Host.Run(3.9f);
        At("InterstitialScene");
        Host.Run(0.2f);
        At("Scene1");
    }

    [Fact]
    public void ClickManagrButtonsOpenTheirScenes()
    {
        Scene.Fresh("GVR Ad Scene");
        // Each entry is a method and a scene joined by a colon. SendMessage calls the method by
        // name, and the next step is expected to load that scene.
        foreach (string b in "interstitialAD:InterstitialScene,rewardedVideoFtn:RewardDemoScene,backToAdScene:Standard_sample,backToGVRScene:GVR Ad Scene,backToCubeDemo:CubeDemoScene".Split(','))
        {
            Scene.Make<clickManagr>("Click").gameObject.SendMessage(b.Split(':')[0], null);
            Host.Step();
            At(b.Split(':')[1]);
        }
    }
}
