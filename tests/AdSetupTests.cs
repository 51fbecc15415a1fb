/*
 * Checks that adInitialize sets up each ad network through the shared AdsManager, that its buttons
 * show, hide and load ads, and that setup happens only once per run. Ads makes a fresh
 * adInitialize and fills its private id fields by reflection. Each field gets its own name as its
 * value, except BannerId, which gets the argument; the once-per-run test reads that id back from
 * the banner to tell the first setup from the second. Results are read through AdsManager.Instance
 * and the static AdNetwork.shown list.
 */
using System.Reflection;
using AdNetworks;
using GoogleMobileAds.Api;
using Immersv;
using UnityEngine;
using Xunit;

public class AdSetupTests
{
    /// <summary>
    /// Holds the latest adInitialize so the tests can press its buttons after Ads returns.
    /// </summary>
    adInitialize ads;

    adInitialize Ads(string banner)
    {
        ads = Scene.Make<adInitialize>("adInitialize");
        // The id fields are non-public instance fields, so they are set by reflection. For
        // example, Ads("first") gives BannerId "first" and InterstitialId "InterstitialId".
        foreach (string f in new[] { "BannerId", "InterstitialId", "unityid", "heyzappid", "admobRewardedVideo" })
            typeof(adInitialize).GetField(f, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ads, f == "BannerId" ? banner : f);
        ads.smallNativeID = "small";
        ads.mediumNativeID = "medium";
        ads.largeNativeID = "large";
        return ads;
    }

    [Fact]
    public void AwakeSetsUpEveryNetworkAndButtonsShowHideAndLoadAds()
    {
        Scene.Fresh("DemoSceneSelection");
        Ads("banner");
        // Time is frozen so the assert below shows that setup restores the time scale to 1.
        Time.timeScale = 0;
        Host.Step();
        Host.Step();
        AdsManager m = AdsManager.Instance;
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(AdPosition.Top, m.bannerPosition);
        // The network name is passed as the failure message, so a failed load names its network.
        foreach (AdNetwork n in new[] { m.banner, m.interstitial, m.smallNative, m.mediumNative, m.largeNative, m.unityAds, m.heyzap, m.heyzapTestSuite, m.appLovin, m.appLovinRewarded })
            Assert.True(n.loaded, n.name);
        // Admob rewarded is expected to stay unloaded until requestAdmobRewarded is called.
        Assert.False(m.admobRewarded.loaded);

        ads.showAdmobBanner();
        ads.showSmallNativeAd();
        ads.showmediumNativeAd();
        ads.showlargeNativeAd();
        Assert.True(m.banner.showing && m.smallNative.showing && m.mediumNative.showing && m.largeNative.showing);
        ads.hideAdmobBanner();
        ads.hideSmallNativeAd();
        ads.hideMediumNativeAd();
        ads.hideLargeNativeAd();
        Assert.False(m.banner.showing || m.smallNative.showing || m.mediumNative.showing || m.largeNative.showing);

        // Cleared so the order check below sees only these show calls.
        AdNetwork.shown.Clear();
        ads.showAdmobInterstitial();
        ads.showUnityAD();
        ads.showHeyzap();
        ads.showApplovin();
        ads.showRewardedApplovin();
        ads.showTestSuite();
        ads.showAdmobRewarded();
        // showAdmobRewarded added nothing while unloaded, so the list has six entries in call
        // order, ending with the test suite.
        Assert.Equal(new[] { "interstitial", "unityAds", "heyzap", "appLovin", "appLovinRewarded", "heyzapTestSuite" }, AdNetwork.shown);
        ads.requestAdmobRewarded();
        Host.Step();
        ads.showAdmobRewarded();
        // Index 6 is the seventh entry, added once the request had loaded the rewarded ad.
        Assert.Equal("admobRewarded", AdNetwork.shown[6]);

        ads.VSAds();
        Host.Step();
        Assert.Equal("AdScene", Application.loadedLevelName);
    }

    [Fact]
    public void NetworksAreSetUpOncePerRun()
    {
        Scene.Fresh("DemoSceneSelection");
        Ads("first");
        Host.Step();
        AdsManager m = AdsManager.Instance;
        // The reloaded scene gets a second adInitialize with banner id "second". The manager must
        // remain the same instance and keep the id "first".
        Host.SceneBuilder = s => Ads("second");
        Application.LoadLevel("DemoSceneSelection");
        Host.Step();
        Host.Step();
        Assert.Same(m, AdsManager.Instance);
        Assert.Equal("first", m.banner.id);
    }

    [Fact]
    public void GvrAndImmersvButtonsWaitForTheirAds()
    {
        Scene.Fresh("DemoSceneSelection");
        Ads("banner");
        Scene.Make<ImmersiveAds>("Immersv");
        // Neither ad is ready, so both buttons must leave the scene unchanged and show nothing.
        InterstitialVideoTest.isInterstitialLoaded = false;
        ImmersvSDK.Ads.IsShowing = false;
        Host.Step();
        ads.GVRAds();
        ads.immersvAds();
        Host.Step();
        Assert.Equal("DemoSceneSelection", Application.loadedLevelName);
        Assert.False(ImmersvSDK.Ads.IsShowing);

        ImmersvSDK.Ads.IsAdReady = true;
        // Frozen time shows that starting the ready Immersv ad also resets the time scale.
        Time.timeScale = 0;
        ads.immersvAds();
        Assert.True(ImmersvSDK.Ads.IsShowing);
        Assert.Equal(1f, Time.timeScale);
        InterstitialVideoTest.isInterstitialLoaded = true;
        ads.GVRAds();
        Host.Step();
        Assert.Equal("InterstitialScene", Application.loadedLevelName);
    }
}
