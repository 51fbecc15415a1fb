/*
 * Shows one ad on a cube using a custom native template ad from the Google Mobile Ads library, or
 * built-in demo product data when the cube is set to demo mode. Awake chooses the path: demo mode
 * fills the product fields and picks a cube mode, while live mode picks a cube mode by platform
 * and starts an ad request. When the ad arrives, an object carrying an InterstitialPreloader only
 * caches it in a static field, which Start on a later AdManager picks up and reuses. Any other
 * object reads the ad's text assets, fires tracking pings and sets adLoaded, so the next Update
 * swaps in the cube textures.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Text;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Main class that handles all communication with ad server.
/// </summary>
public class AdManager : MonoBehaviour {

	/// <summary>
	/// Set either by the loader callback or, in Start, from the cached interstitial ad; every asset
	/// read and texture swap below goes through it.
	/// </summary>
	CustomNativeTemplateAd nativeAd; // Native ad shown in the mini-cube.

	CubeManager cubeManager;
	CubeSettings cubeSettings;
	bool adLoaded = false; // Flag for whether or not to load ad textures in Update().
	const string DEMO_APP_NAME = "A Time in Space VR";
	const string DEMO_APP_URL_IOS = "https://play.google.com/store/apps/details?id=com.solveto.atis2&hl=en";
	const string DEMO_APP_URL_ANDROID = "https://play.google.com/store/apps/details?id=com.solveto.atis2&hl=en";
	public string productName;
	public string productUrl;

	public AdvrNotificationHelper.AdvrNotification notificationData;
	/// <summary>
	/// Static, so it outlives this component; Awake and Start both check it so that a cached
	/// interstitial suppresses demo mode and a second request.
	/// </summary>
	private static CustomNativeTemplateAd interstitialAd;
	private string clickUrl;
	private AdvrEventSystem eventSystem;
	private Animator myAnimator;
	/// <summary>
	/// Hashed once so SetTrigger does not hash the string on every failure.
	/// </summary>
	private int hideAdHash = Animator.StringToHash("hideTrigger");
	public bool GVRToVS;

	public  SwitchAds switchAdScript;

	void Start() {

		// Start runs after Awake, so isDemo is already false here whenever Awake found a cached
		// interstitial.
		if (cubeSettings.isDemo) {
			eventSystem.NotifyAdLoaded ();
		}
		// If this is interstitial and if there is already a cached ad..
		if (InterstitialConfig.isInterstitial () && interstitialAd != null) {
			// Reuses the cached ad without a network request; loadNativeAdData then follows the
			// same path as a freshly loaded ad.
			nativeAd = interstitialAd;
			loadNativeAdData ();
			Debug.Log ("Loading cached ad");
		}
	}

  void Awake() {
		cubeManager = GetComponent<CubeManager>();
    cubeSettings = GetComponentInParent<CubeSettings>();
		eventSystem = GetComponent<AdvrEventSystem>();
	    myAnimator = GetComponent<Animator>();

	    // If this is interstitial and if there is already a cached ad..
	    if (InterstitialConfig.isInterstitial () && interstitialAd != null) {
		    // Interstitial will be loaded asynchronously. Prevent demo mode being loaded from Awake().
		    cubeSettings.isDemo = false;
	    }

		if (cubeSettings.isDemo) {
		productName = DEMO_APP_NAME;
			productUrl = DEMO_APP_URL_ANDROID;
		notificationData.productUrl = productUrl;
		notificationData.productName = productName;

			// Don't initialize Adv. if using an interstitial.
			if (GetComponent<InterstitialPreloader>() != null) {
				return;
			}

		// Video is swapped for notification mode on iOS, and any mode not listed falls through to
		// video.
		cubeManager.LoadDefaultCube();
		switch (cubeSettings.cubeMode) {
			case CubeSettings.CubeMode.Video:
				if (Application.platform == RuntimePlatform.IPhonePlayer) {
					Debug.Log("Switching to Notification Mode. Video mode not supported on iOS");
					cubeManager.setCubeMode(gameObject.GetComponent<NotificationCubeMode>());
				} else {
					cubeManager.setCubeMode(gameObject.AddComponent<VideoCubeMode>());
				}
				break;
			case CubeSettings.CubeMode.Notification:
				cubeManager.setCubeMode(gameObject.GetComponent<NotificationCubeMode>());
				break;
			default:
				cubeManager.setCubeMode(gameObject.AddComponent<VideoCubeMode>());
				break;
		}
	} else {

			// A preloader only fetches and caches the ad, so it returns before any cube mode is
			// set.
			if (GetComponent<InterstitialPreloader>() != null) {
				RequestNativeAd();
				return;
			} else {
				// Live ads get video mode only on Android; every other platform gets notification
				// mode.
				if (Application.platform == RuntimePlatform.Android) {
			cubeManager.setCubeMode(gameObject.AddComponent<VideoCubeMode>());
		} else {
			cubeManager.setCubeMode(gameObject.GetComponent<NotificationCubeMode>());
		}

		// Disable Ad Request if there is an interstitial ad already. 
		if (!InterstitialConfig.isInterstitial () || interstitialAd == null) {
				RequestNativeAd();
		}

	}
  }
			}

  /// <summary>
  /// The flag is cleared right after use, so each loaded ad swaps textures once, in Update rather
  /// than inside the loader callback.
  /// </summary>
  void Update() {
    if (adLoaded) {
      LoadAdTextures();
      adLoaded = false;
    }
  }

  //Request an call HandleCustomNativeAdLoaded when finished.
  private void RequestNativeAd() {
    Debug.Log ("AdScript: Requesting Native Ad");
    // Both handlers are attached before LoadAd, so neither the loaded nor the failed event can
    // fire before it has a listener.
    AdLoader adLoader = new AdLoader.Builder(cubeSettings.NativeAdUnitId)
      .ForCustomNativeAd(cubeSettings.TemplateId, HandleCustomNativeAdClicked)
      .Build ();
    adLoader.OnCustomNativeTemplateAdLoaded += this.HandleCustomNativeAdLoaded;
		adLoader.OnAdFailedToLoad += this.HandleNativeAdFailedToLoad;
    adLoader.LoadAd(new AdRequest.Builder().Build());
  }

  private void HandleCustomNativeAdClicked(CustomNativeTemplateAd customNativeTemplateAd, string assetName)
  {
    MonoBehaviour.print("Native ad asset with name " + assetName + " was clicked.");
  }

  // Callback when we receive a Native Ad response; loads the ad's resources.
  private void HandleCustomNativeAdLoaded(object sender, CustomNativeEventArgs args) {
    Debug.Log ("AdScript: Loaded Success");
    this.nativeAd = args.nativeAd;

	  // If this is an interstitial, we must cache since AdManager will be destroyed on scene transition.
	  if (gameObject.GetComponent<InterstitialPreloader>() != null) {
			interstitialAd = nativeAd;
		  eventSystem.NotifyAdLoaded();
		  return;
	  }
		
	  loadNativeAdData();
  }

	private void loadNativeAdData() {
		//check if it's an app install nativead and don't load it if the app is already installed
		var packageName = nativeAd.GetText ("package_name");
		if (packageName != null)
		{
			if (NativeUtils.IsPackageInstalled (packageName))  {
				RequestNativeAd ();
				return;
			}
		}

		// Missing assets leave these fields null; the pixel and impression pings are skipped only
		// when their own URL is null.
		productName = nativeAd.GetText("product_name");
		productUrl = nativeAd.GetText("product_url");
		var pixelUrl = nativeAd.GetText("pixel_url");
		notificationData.productUrl = productUrl;
		notificationData.productName = productName;
		var impressionUrl = nativeAd.GetText("impression_url");
		clickUrl = nativeAd.GetText("click_url");
		if (pixelUrl != null) {
			RequestAdPixel(pixelUrl);
		}

		if (impressionUrl != null) {
			ConfigureAndRequestTrackingUrl(impressionUrl);
		}


		string cubeType = nativeAd.GetText("cube_type");
		// Pano ads pass their video URL to the event system and never set adLoaded, so the cube
		// textures are not swapped for them.
		if (cubeType == "PANO_VIDEO") {
			eventSystem.NotifyPanoAdLoaded(nativeAd.GetText("video_url"));
		} else {
			// The cast relies on Awake having installed a VideoCubeMode on Android.
			if (Application.platform == RuntimePlatform.Android) {
				((VideoCubeMode)cubeManager.cubeMode).InitAdData(nativeAd.GetText("video_url"));
			}
			this.adLoaded = true;
		}
	}


		

  // If ad fails to load, hide the Cube.
	private void HandleNativeAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		// With an Animator, only the hide trigger is set; without one, the failure is reported and
		// the cube removed at once.
		if (myAnimator != null) {
			myAnimator.SetTrigger (hideAdHash);
		} else {
			OnAdFailed ();
		}

		Debug.Log("AdScript: Ad failed to load, hiding Cube Ad.");
	}

	public void OnAdFailed() {
		eventSystem.NotifyAdLoadFailed ();
		// Destroys the parent, taking the whole cube hierarchy with it.
		if (transform.parent != null) {
				Destroy (transform.parent.gameObject);
		} 
	}

  private void LoadAdTextures() {
	  cubeManager.SetCubeVisible();
	  Debug.Log("AdScript: Swapping Textures");

	  var frontTexture = nativeAd.GetTexture2D("image_front");
	  var sideTexture = nativeAd.GetTexture2D("image_side");
	  var topTexture = nativeAd.GetTexture2D("image_top");

	  cubeManager.ChangeAllTextures(frontTexture, sideTexture, topTexture);

    // The impression is recorded only after the textures have been applied.
    nativeAd.RecordImpression();

    // Only notification mode reports the ad as loaded here.
    if (cubeManager.cubeMode.GetType() == typeof(NotificationCubeMode)) {
      eventSystem.NotifyAdLoaded();
    }
  }

  public void RequestClickUrl() {
    // Does nothing until loadNativeAdData has stored a click URL from the ad.
    if (clickUrl != null) {
      ConfigureAndRequestTrackingUrl(clickUrl);
    }
  }

  private void RequestAdPixel(string pixelURL) {
    Application.RequestAdvertisingIdentifierAsync(
      (string advertisingId, bool trackingEnabled, string error) =>
      {
        // Here 1 means tracking is disabled, so "dc_lat=" becomes "dc_lat=1" when the user has
        // turned tracking off.
        int doNotTrack = (trackingEnabled) ? 0 : 1;
        string creativeId = nativeAd.GetText("creative_id");
        if (creativeId == null) {
          creativeId = string.Empty;
        }

        pixelURL = pixelURL.Replace("dc_rdid=", "dc_rdid=" + advertisingId);
        pixelURL = pixelURL.Replace("dc_lat=", "dc_lat=" + doNotTrack);
        pixelURL = pixelURL.Replace("ord=[timestamp]", "ord=" + BuildPixelToken());
        pixelURL = pixelURL.Replace("tag_for_child_directed_treatment=?", "tag_for_child_directed_treatment=0"); // 0: false, 1: true

        // Ends in a bare colon when the ad has no creative_id, since the null was replaced with an
        // empty string above.
        string contentUrl = Application.bundleIdentifier + ":" + creativeId;
        pixelURL = pixelURL + ";kw=" + WWW.EscapeURL(contentUrl);
        pixelURL = pixelURL + ";u=" + WWW.EscapeURL(contentUrl); // URL parameter

        StartCoroutine(PingURL(pixelURL));
      }
    );
  }

  private void ConfigureAndRequestTrackingUrl(string url)
  {
    Application.RequestAdvertisingIdentifierAsync(
      (string advertisingId, bool trackingEnabled, string error) =>
      {
        url = url.Replace("[ADVR_ID]", advertisingId);
        // Unlike the pixel URL, here 1 means tracking is enabled.
        int trackFlag = (trackingEnabled) ? 1 : 0;
        url = url.Replace("[ADVR_LAT]", trackFlag + "");
        url = url.Replace("[ADVR_ORD]", BuildPixelToken());

        StartCoroutine(PingURL(url));
      }
    );
  }

  IEnumerator PingURL(string url) {
    // The request runs as a coroutine, and its response is never read.
    WWW www = new WWW(url);
    yield return www;
  }

  private string BuildPixelToken() {
    const int TOKEN_DIGITS = 13;
    StringBuilder pixelToken = new StringBuilder();
    // 13 digits, each from the int form of Random.Range(0, 9), which excludes 9.
    for (int i = 0; i < TOKEN_DIGITS; i++)
    {
      pixelToken.Append(UnityEngine.Random.Range(0, 9));
    }
    // A new token is built on every call and may start with 0, e.g. 0730519284416.
    return pixelToken.ToString();
  }
}
