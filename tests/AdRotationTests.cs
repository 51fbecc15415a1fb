/*
 * Drives SwitchAds through its ad-rotation paths and asserts which scene ends up loaded. AdScene
 * rebuilds a fresh "AdScene" and clears the two static ad flags that each case reads, so one test
 * can call it twice and run two cases from the same start. Demo then places a Demo component under
 * VSAds, wired to that SwitchAds and to a listener built by AirpushAdTests. The "SceneNumber"
 * PlayerPref decides the return scene: 4 must give "Missions" and 3 must give "store".
 */
using AirpushSDK;
using Immersv;
using UnityEngine;
using Xunit;

public class AdRotationTests
{
    /// <summary>
    /// The SwitchAds under test. Each AdScene call replaces it, so later asserts read the newest
    /// instance.
    /// </summary>
    SwitchAds sw;

    /// <summary>
    /// Both flags are set through their types rather than an instance, so they carry over between
    /// cases. They are cleared here so that a value left by an earlier case cannot pick the
    /// interstitial or Immersv path.
    /// </summary>
    void AdScene(bool vsFirst)
    {
        Scene.Fresh("AdScene");
        InterstitialVideoTest.isInterstitialLoaded = false;
        ImmersvSDK.Ads.IsShowing = false;
        sw = Scene.Make<SwitchAds>("SwitchAds");
        sw.inAdScene = true;
        sw.VSAdsAtFirst = vsFirst;
        // VSAds is created with false, so an activeSelf assert can only pass if SwitchAds switched
        // it on.
        sw.VSAds = Scene.Object("VSAds", false);
        sw.immersv = Scene.Object("Immersv");
        sw.immersv.AddComponent<ImmersiveAds>();
    }

    void Demo(CallAdManager manager)
    {
        // The Demo is a child of VSAds, so it only starts running once VSAds is active.
        Demo demo = Scene.Make<Demo>("Demo", sw.VSAds.transform);
        demo.m_AdListener = AirpushAdTests.Listener();
        demo.manager = manager;
        demo.adSwitchScript = sw;
    }

    [Fact]
    public void AdSceneShowsVSAdsAndCachedAdThenGoesBackToSavedScene()
    {
        AdScene(true);
        PlayerPrefs.SetInt("SceneNumber", 4);
        CallAdManager m = Scene.Make<CallAdManager>("Manager");
        // A 2D ad is requested ahead of time, so the Vast2D clone that the test later destroys
        // exists.
        m.call_Vast2D();
        Demo(m);
        Host.Step();
        Assert.True(sw.VSAds.activeSelf);
        Host.Step();
        // Destroying the clone ends the ad. With SceneNumber at 4, the next step must load
        // "Missions".
        Object.Destroy(GameObject.Find("Vast2D(Clone)"));
        Host.Step();
        Assert.Equal("Missions", Application.loadedLevelName);
    }

    [Fact]
    public void GvrFirstOpensPreloadedInterstitialElseVSAds()
    {
        AdScene(false);
        Host.Step();
        Assert.True(sw.VSAds.activeSelf);
        Assert.Equal("AdScene", Application.loadedLevelName);
        // Second case: the scene is rebuilt with an interstitial marked loaded, and the rotation
        // must now go to "InterstitialScene".
        AdScene(false);
        InterstitialVideoTest.isInterstitialLoaded = true;
        Host.Step();
        Assert.Equal("InterstitialScene", Application.loadedLevelName);
    }

    [Fact]
    public void VSToGVRAdsOpensInterstitialElseSavedOrFirstScene()
    {
        AdScene(true);
        InterstitialVideoTest.isInterstitialLoaded = true;
        Host.Step();
        // Called after one step so that start-up has already run. With no interstitial ready, the
        // repeat below must fall back to "Splash".
        sw.VSToGVRAds();
        Host.Step();
        Assert.Equal("InterstitialScene", Application.loadedLevelName);
        AdScene(true);
        Host.Step();
        sw.VSToGVRAds();
        Host.Step();
        Assert.Equal("Splash", Application.loadedLevelName);
    }

    [Fact]
    public void GvrToImmersvShowsReadyAdElseVSAdsAndReturnsWhenAdEnds()
    {
        AdScene(true);
        // Outside the ad scene, a finished Immersv ad must return to saved scene 3, which is
        // "store".
        sw.inAdScene = false;
        PlayerPrefs.SetInt("SceneNumber", 3);
        Host.Step();
        sw.GVRToImmersvToVSAds();
        Assert.True(sw.VSAds.activeSelf);
        Assert.False(ImmersvSDK.Ads.IsShowing);
        sw.VSAds.SetActive(false);
        ImmersvSDK.Ads.IsAdReady = true;
        // Time is frozen first, so the assert below shows that starting the Immersv ad puts the
        // time scale back to 1.
        Time.timeScale = 0;
        sw.GVRToImmersvToVSAds();
        Assert.True(ImmersvSDK.Ads.IsShowing);
        Assert.False(sw.VSAds.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        ImmersvSDK.Ads.EndAd();
        Host.Step();
        Assert.Equal("store", Application.loadedLevelName);
    }

    [Fact]
    public void DemoErrorSwitchesAdsOnlyWhenVSAdsCameFirst()
    {
        // Runs both orderings. The Demo error must switch to the interstitial only when VSAds came
        // first; otherwise the run ends on the saved "Missions".
        foreach (bool vsFirst in new[] { true, false })
        {
            AdScene(vsFirst);
            PlayerPrefs.SetInt("SceneNumber", 4);
            // This manager has nothing cached, so Demo's show request fails. The log must hold
            // exactly one "error occured" entry, and Host.loads exactly one load.
            Demo(Scene.Make<CallAdManager>("Manager"));
            Host.Step();
            InterstitialVideoTest.isInterstitialLoaded = true;
            Host.Step();
            Assert.Equal(vsFirst ? "InterstitialScene" : "Missions", Application.loadedLevelName);
            Assert.Single(Host.log.FindAll(l => l == "error occured"));
            Assert.Single(Host.loads);
        }
    }
}
