using UnityEngine;
using Immersv;

/// <summary>
/// Shows the Immersv VR ad. Sits on SwitchAds' immersv object; when the ad completes the game goes
/// back to the saved scene through SwitchAds, as the other ad paths do.
/// </summary>
public class ImmersiveAds : MonoBehaviour {

	public static ImmersiveAds ImmersvAdsInstance;

	void Awake () {
		ImmersvAdsInstance = this;
	}

	void OnEnable () {
		ImmersvSDK.Ads.AdCompleted += OnAdCompleted;
	}

	void OnDisable () {
		ImmersvSDK.Ads.AdCompleted -= OnAdCompleted;
	}

	/// <summary>
	/// Starts the ad; does nothing unless the SDK reports one ready.
	/// </summary>
	public void showAd () {
		ImmersvSDK.Ads.StartAd();
	}

	void OnAdCompleted () {
		if (SwitchAds.instance) {
			SwitchAds.instance.loadGame();
		}
	}
}
