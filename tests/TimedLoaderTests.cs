/*
 * Tests timed loaders. SceneLoader shows ads at its ad timer and loads its scene at its load
 * timer, with ads skipped when "remove_ads" is saved. Two further tests cover the activator and
 * Loader delays and the reset and back components.
 */
using UnityEngine;
using Xunit;

public class TimedLoaderTests
{
    AdsManager ads;

    void Loading(bool removeAds)
    {
        Scene.Fresh("LoadingScene");
        // Saving remove_ads as 1 suppresses every ad, but the scene still loads on time.
        if (removeAds) PlayerPrefs.SetInt("remove_ads", 1);
        ads = AdsManager.Instance;
        // The interstitial and banner are prepared so SceneLoader has ads to show.
        ads.initAdmobInterstitial("interstitial");
        ads.initAdmobBanner("banner");
        SceneLoader loader = Scene.Make<SceneLoader>("SceneLoader");
        loader.adTimer = 1f;
        // Ads show between 0.9 and 1.1 s, and Missions loads between 1.1 and 2.6 s.
        loader.lodTimer = 2.5f;
        loader.SceneName = "Missions";
    }

    [Fact]
    public void SceneLoaderShowsAdsAtItsTimerThenLoadsItsScene()
    {
        Loading(false);
        Host.Run(0.9f);
        Assert.Empty(AdNetworks.AdNetwork.shown);
        Host.Run(0.2f);
        Assert.True(ads.interstitial.showing && ads.banner.showing);
        Assert.Empty(Host.loads);
        Host.Run(1.5f);
        Assert.Equal(new[] { "Missions" }, Host.loads);
    }

    [Fact]
    public void RemovedAdsShowNothingButTheSceneStillLoads()
    {
        Loading(true);
        Host.Run(3f);
        Assert.Empty(AdNetworks.AdNetwork.shown);
        Assert.Equal(new[] { "Missions" }, Host.loads);
    }

    [Fact]
    public void LoaderAndActivatorWaitTheirTime()
    {
        Scene.Fresh("Scene1");
        GameObject panel = Scene.Object("Panel", false);
        activator act = Scene.Make<activator>("Activator");
        act.ToActive = panel;
        act.tim = 1f;
        Loader loader = Scene.Make<Loader>("Loader");
        loader.nam = "menu2";
        // The panel turns on between 0.9 and 1.1 s, and menu2 loads by 2.1 s.
        loader.tim = 2f;
        Host.Run(0.9f);
        Assert.False(panel.activeSelf);
        Host.Run(0.2f);
        Assert.True(panel.activeSelf);
        Assert.Empty(Host.loads);
        Host.Run(1f);
        Assert.Equal(new[] { "menu2" }, Host.loads);
    }

    [Fact]
    public void ResetButtonReloadsTheSceneAndEscapeGoesBackToTheMenu()
    {
        Scene.Fresh("Scene3");
        // SceneBuilder puts Back and Reset in each scene Host loads; it is called once here for
        // the first build.
        Host.SceneBuilder = name => { Scene.Make<back>("Back"); Scene.Make<Reset>("Reset"); };
        Host.SceneBuilder("Scene3");
        // A plain key does nothing; only the "reset" GUI button reloads the scene, and escape
        // opens menu2.
        Host.Press("a");
        Host.Step();
        Assert.Empty(Host.loads);
        Host.ClickGUI("reset");
        Host.Step();
        Assert.Equal(new[] { "Scene3" }, Host.loads);
        Host.Press("escape");
        Host.Step();
        Assert.Equal(new[] { "Scene3", "menu2" }, Host.loads);
    }
}
