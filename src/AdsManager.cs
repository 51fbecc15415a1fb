using UnityEngine;
using GoogleMobileAds.Api;
using AdNetworks;

/// <summary>
/// The one ads object behind AdsManager.Instance, made on first use and kept across scene loads.
/// Each ad (AdMob banner, interstitial, native and rewarded, Unity Ads, Heyzap, AppLovin) is an
/// AdNetwork: an init keeps the id and (but for AppLovin) loads the ad, a show shows it only once
/// it has loaded, and a shown full-screen ad is loaded again for the next show.
/// </summary>
public class AdsManager : MonoBehaviour {

	static AdsManager instance;

	/// <summary>
	/// Puts the banner at the top of the screen instead of the bottom; read when the banner is
	/// initialised.
	/// </summary>
	public static bool BannerAtTop;

	public AdNetwork banner = new AdNetwork("banner");
	public AdNetwork interstitial = new AdNetwork("interstitial");
	public AdNetwork smallNative = new AdNetwork("smallNative");
	public AdNetwork mediumNative = new AdNetwork("mediumNative");
	public AdNetwork largeNative = new AdNetwork("largeNative");
	public AdNetwork admobRewarded = new AdNetwork("admobRewarded");
	public AdNetwork unityAds = new AdNetwork("unityAds");
	public AdNetwork heyzap = new AdNetwork("heyzap");
	public AdNetwork heyzapTestSuite = new AdNetwork("heyzapTestSuite");
	public AdNetwork appLovin = new AdNetwork("appLovin");
	public AdNetwork appLovinRewarded = new AdNetwork("appLovinRewarded");

	public AdPosition bannerPosition = AdPosition.Bottom;

	public int smallNativeWidth, smallNativeHeight;
	public AdPosition smallNativePosition;
	public int mediumNativeWidth, mediumNativeHeight;
	public AdPosition mediumNativePosition;
	public int largeNativeWidth, largeNativeHeight;
	public AdPosition largeNativePosition;

	/// <summary>
	/// Made on first use, or again if the previous one was destroyed.
	/// </summary>
	public static AdsManager Instance {
		get {
			if (!instance) {
				GameObject go = new GameObject("AdsManager");
				instance = go.AddComponent<AdsManager>();
				DontDestroyOnLoad(go);
			}
			return instance;
		}
	}

	void InitAndLoad(AdNetwork ad, string id) {
		ad.Init(id);
		ad.Load();
	}

	/// <summary>
	/// A full-screen ad is used up once shown, so the next one is loaded.
	/// </summary>
	void ShowAndReload(AdNetwork ad) {
		if (ad.Show()) {
			ad.loaded = false;
			ad.Load();
		}
	}

	// Banner

	public void initAdmobBanner(string id) {
		bannerPosition = BannerAtTop ? AdPosition.Top : AdPosition.Bottom;
		InitAndLoad(banner, id);
	}

	public void showBanner() {
		banner.Show();
	}

	public void hideBanner() {
		banner.Hide();
	}

	// Interstitial and full-screen networks

	public void initAdmobInterstitial(string id) {
		InitAndLoad(interstitial, id);
	}

	public void ShowInterstitail() {
		ShowAndReload(interstitial);
	}

	public void InitUnityadd(string id) {
		InitAndLoad(unityAds, id);
	}

	public void ShowUnityADS() {
		ShowAndReload(unityAds);
	}

	public void InitHeyzap(string id) {
		InitAndLoad(heyzap, id);
		InitAndLoad(heyzapTestSuite, id);
	}

	public void heyzapShow() {
		ShowAndReload(heyzap);
	}

	/// <summary>
	/// Heyzap's mediation test suite, available once Heyzap is initialised.
	/// </summary>
	public void showTestSuite() {
		heyzapTestSuite.Show();
	}

	/// <summary>
	/// Keeps the SDK key for the AppLovin interstitial and rewarded video; each is loaded by its own
	/// call.
	/// </summary>
	public void InitAppLovin(string key) {
		appLovin.Init(key);
		appLovinRewarded.Init(key);
	}

	public void LoadAppLovin() {
		appLovin.Load();
	}

	public void ShowAppLovin() {
		ShowAndReload(appLovin);
	}

	public void LoadApLovinRewardedVideo() {
		appLovinRewarded.Load();
	}

	public void ShowApLovinRewardedVideo() {
		ShowAndReload(appLovinRewarded);
	}

	// AdMob rewarded video

	public void RequestRewardBasedVideo(string id) {
		InitAndLoad(admobRewarded, id);
	}

	public void ShowRewardBasedVideo() {
		ShowAndReload(admobRewarded);
	}

	// Native ads

	public void initSmallNativeAd(string id, int width, int height, AdPosition position) {
		smallNativeWidth = width;
		smallNativeHeight = height;
		smallNativePosition = position;
		InitAndLoad(smallNative, id);
	}

	public void initMediumNativeAd(string id, int width, int height, AdPosition position) {
		mediumNativeWidth = width;
		mediumNativeHeight = height;
		mediumNativePosition = position;
		InitAndLoad(mediumNative, id);
	}

	public void initLargeNativeAd(string id, int width, int height, AdPosition position) {
		largeNativeWidth = width;
		largeNativeHeight = height;
		largeNativePosition = position;
		InitAndLoad(largeNative, id);
	}

	/// <summary>
	/// size is "small", "medium" or "large"; any other value shows nothing.
	/// </summary>
	public void showNativeAds(string size) {
		if (size == "small") {
			smallNative.Show();
		} else if (size == "medium") {
			mediumNative.Show();
		} else if (size == "large") {
			largeNative.Show();
		}
	}

	public void hideSmallNativeAd() {
		smallNative.Hide();
	}

	public void hideMediumNativeAd() {
		mediumNative.Hide();
	}

	public void hideLargeNativeAd() {
		largeNative.Hide();
	}

	/// <summary>
	/// The quit dialog shows the large native ad; dismissing the dialog hides it.
	/// </summary>
	public void ShowQuitAD() {
		largeNative.Show();
	}

	/// <summary>
	/// The pause menu shows the large native ad; unpausing hides it.
	/// </summary>
	public void PauseAD() {
		largeNative.Show();
	}
}
