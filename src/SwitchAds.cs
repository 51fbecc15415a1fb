/*
 * Decides which ad source to show next: the VSAds object, an Immersv ad, or the scene named
 * InterstitialScene. On Awake in an ad scene, it shows VSAds or tries the interstitial first. The
 * static adCounter persists across scene loads, and its parity sets which source changeAds tries
 * first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Immersv;

public class SwitchAds : MonoBehaviour {
	public GameObject VSAds;
	public GameObject immersv;
	public bool VSAdsAtFirst;

	/// <summary>
	/// Set to the latest Awake, so it points at the newest instance.
	/// </summary>
	public static SwitchAds instance;
	public static int adCounter = 0;
	public bool inAdScene;

	// Use this for initialization
	void Awake () {
		Time.timeScale = 1f;
		instance= this;

		if (inAdScene) {
			if (VSAdsAtFirst) {
				VSAds.SetActive (true);
			} else {
				gvrAtFirstftn ();
			}
		}
	}


	void gvrAtFirstftn(){
		if (InterstitialVideoTest.isInterstitialLoaded) {
			print ("2nd interstitial ready");
			Application.LoadLevel ("InterstitialScene");
		} else {
			print ("3rd virtual sky");
			VSAds.SetActive (true);
		}
	}

	void changeAds() {

		adCounter++;

		print ("in start: " + adCounter);


		// Even counts try Immersv, then the interstitial, then VSAds; odd counts try the
		// interstitial, then Immersv, then VSAds.
		if(adCounter %2 == 0) {

			// code for showing immersv ads, but if not ready immersv ads, then show the rest ads
			if (Immersv.ImmersvSDK.Ads.IsAdReady) {

				Time.timeScale = 1f;

				VSAds.SetActive (false);
				immersv.SetActive (true);
				print ("first immersv ready");

				ImmersiveAds.ImmersvAdsInstance.showAd();
			} else {

				immersv.SetActive (false);
				//show another ads
				if (InterstitialVideoTest.isInterstitialLoaded) {
					print ("2nd interstitial ready");

					Application.LoadLevel ("InterstitialScene");
				} else {

					print ("3rd virtual sky");
					VSAds.SetActive (true);
				}

			}




		} else {
			if(InterstitialVideoTest.isInterstitialLoaded){
				Application.LoadLevel ("InterstitialScene");
			} else if (Immersv.ImmersvSDK.Ads.IsAdReady) {
				VSAds.SetActive (false);
				immersv.SetActive (true);
				Time.timeScale = 1f;
				ImmersiveAds.ImmersvAdsInstance.showAd();
			} else {
				VSAds.SetActive (true);
			}
		}
	}

	public void VSToGVRAds() {

			if(InterstitialVideoTest.isInterstitialLoaded){
				Application.LoadLevel ("InterstitialScene");
			} else {

					loadGame ();	
			}

	}
		
	public void loadGame(){
		// Loads by build index; GetInt returns 0 when "SceneNumber" was never saved.
		Application.LoadLevel (PlayerPrefs.GetInt ("SceneNumber"));
	}

	public void GVRToImmersvToVSAds() {

		if (Immersv.ImmersvSDK.Ads.IsAdReady) {
			Time.timeScale = 1f;
			ImmersiveAds.ImmersvAdsInstance.showAd();
		} else {
			VSAds.SetActive (true);
		}

	}
}
