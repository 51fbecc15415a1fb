/*
 * Requests ads by type through AirPushAdHelper and stores that type in the shared
 * AdsManagerUtil.CurrentAdType, so call_ShowCachedAd shows the type of the most recent request.
 */
using UnityEngine;
using AirpushSDK;
public class CallAdManager : MonoBehaviour {

	private enum AdType{
		vast2d,
		vast3d,
		overlay}

	;
	AirPushAdHelper airPushVideo = new AirPushAdHelper();

	// Use this for initialization
	void Start ()
	{
	
	}
	
	//Function to request video ad
	public void call_Vast2D()
	{
		airPushVideo.AirSmartWallAd (AdsManagerUtil.AdType.vast2d.ToString ());
		AdsManagerUtil.CurrentAdType=AdsManagerUtil.AdType.vast2d;
	}


	public void call_Vast3D()
	{
		airPushVideo.AirSmartWallAd (AdsManagerUtil.AdType.vast3d.ToString ());
		AdsManagerUtil.CurrentAdType=AdsManagerUtil.AdType.vast3d;
	}

	public void call_Overlay()
	{
		airPushVideo.AirSmartWallAd (AdsManagerUtil.AdType.overlay.ToString ());
		AdsManagerUtil.CurrentAdType=AdsManagerUtil.AdType.overlay;
	}

	//Function to show cached Ad
	public void call_ShowCachedAd()
	{
		airPushVideo.AirShowCachedAd (AdsManagerUtil.CurrentAdType.ToString());
	}
}
