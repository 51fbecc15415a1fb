/*
 * The ad setup and button handlers for a menu scene. Awake feeds the serialized unit ids and the
 * native-ad sizes into the AdsManager singleton. The static initializeOnce flag survives scene
 * reloads, so this setup runs only on the first Awake in a process. The remaining public methods
 * are thin handlers for UI buttons. They forward to AdsManager, load a scene by name, or show an
 * ad when one is ready.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class adInitialize : MonoBehaviour {


   

    [SerializeField]
    private string BannerId;
    [SerializeField]
    private string InterstitialId;
    [SerializeField]
    private string AppLovin_sdk_Key = "YOUR_APPLOVIN_SDK_KEY";
    [SerializeField]
    private string unityid;
    [SerializeField]
    private string heyzappid;
    [SerializeField]
    private string admobRewardedVideo;


    public string smallNativeID;
    public string mediumNativeID;
    public string largeNativeID;

    public AdPosition smallNativePosition;
    public AdPosition mediumNativePosition;
    public AdPosition largeNativePosition;

    public int smallheight=80;
    public int smallwidth=280;
    public int mediumheight=132;
    public int mediumwidth=280;
    public int largeheight=250;
    public int largewidth=280;

    /// <summary>
    /// Static, so it stays false after the first setup even when this scene is loaded again.
    /// </summary>
    public static bool initializeOnce = true;


    void Awake()
    {
        // Restores normal time on every Awake, whether or not setup runs.
        Time.timeScale = 1;

        AdsManager adsManagerInstance = AdsManager.Instance;


        if (initializeOnce)
        {
            // BannerAtTop is set before the banner is created.
            AdsManager.BannerAtTop = true;

            AdsManager.Instance.initAdmobBanner(BannerId);
            AdsManager.Instance.initAdmobInterstitial(InterstitialId);
            AdsManager.Instance.InitUnityadd(unityid);
            AdsManager.Instance.InitHeyzap(heyzappid);
            AdsManager.Instance.InitAppLovin(AppLovin_sdk_Key);
            // Loading starts right after the SDK key is passed in, so an ad can be ready before
            // the first show.
            AdsManager.Instance.LoadAppLovin();
            // With the defaults, the native slots are 280×80 (small), 280×132 (medium) and 280×250
            // (large).
            AdsManager.Instance.initSmallNativeAd(smallNativeID,smallwidth,smallheight,smallNativePosition);
            AdsManager.Instance.initMediumNativeAd(mediumNativeID, mediumwidth, mediumheight, mediumNativePosition);
            AdsManager.Instance.initLargeNativeAd(largeNativeID, largewidth, largeheight, largeNativePosition);

            AdsManager.Instance.LoadApLovinRewardedVideo();


            initializeOnce = false;
        }
       
    }

    public void VSAds()
    {
        // Loads by scene name, so "AdScene" must be in the build settings.
        Application.LoadLevel("AdScene");
    }

    public void GVRAds()
    {
        // isInterstitialLoaded is the static flag set by InterstitialVideoTest. Without it, this
        // button does nothing.
        if (InterstitialVideoTest.isInterstitialLoaded)
        {
            Application.LoadLevel("InterstitialScene");
        }
    }

    public void immersvAds()
    {
        // Shows only when the SDK reports an ad ready; time scale is reset to 1 first.
        if (Immersv.ImmersvSDK.Ads.IsAdReady)
        {
            Time.timeScale = 1;
            ImmersiveAds.ImmersvAdsInstance.showAd();

        }
    }

    public void adcolonyShow()
    {
    }

    public void requestAdmobRewarded()
    {

         // Requests a rewarded video with the serialized unit id; showAdmobRewarded is the
         // matching show call.
         AdsManager.Instance.RequestRewardBasedVideo(admobRewardedVideo);

    }

    public void oguryAdShow()
    {
    }


    public void showAdmobRewarded() {

        AdsManager.Instance.ShowRewardBasedVideo();
    }

    public void showSmallNativeAd()
    {
        // The string keys "small", "medium" and "large" select which native slot to show.
        AdsManager.Instance.showNativeAds("small");
    }
    public void showmediumNativeAd()
    {
        AdsManager.Instance.showNativeAds("medium");
    }
    public void showlargeNativeAd()
    {
        AdsManager.Instance.showNativeAds("large");
    }

    public void showAdmobBanner() {
        AdsManager.Instance.showBanner();
    }

    public void hideSmallNativeAd()
    {
        AdsManager.Instance.hideSmallNativeAd();
    }

    public void hideMediumNativeAd()
    {
        AdsManager.Instance.hideMediumNativeAd();
    }

    public void hideLargeNativeAd()
    {
        AdsManager.Instance.hideLargeNativeAd();
    }

    public void hideAdmobBanner() {
        AdsManager.Instance.hideBanner();
    }

    public void showAdmobInterstitial() {
        AdsManager.Instance.ShowInterstitail();
    }


    public void showUnityAD() {
        AdsManager.Instance.ShowUnityADS();
    }

    public void showApplovin() {
        AdsManager.Instance.ShowAppLovin();
    }

    public void loadApplovin() {
        AdsManager.Instance.LoadAppLovin();
    }

    public void showRewardedApplovin()
    {
        AdsManager.Instance.ShowApLovinRewardedVideo();
    }


    public void showHeyzap() {

        AdsManager.Instance.heyzapShow();

    }

    public void showTestSuite() {

        AdsManager.Instance.showTestSuite();

    }
}
