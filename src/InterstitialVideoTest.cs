/*
 * Preloads the interstitial as soon as this scene starts. It stores the current scene name as the
 * return scene and has the preloader add an AdManager. It then listens on the preloader's event
 * system. A load event sets the static isInterstitialLoaded flag, and StartInterstitial checks
 * that flag before switching to "InterstitialScene".
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class InterstitialVideoTest : MonoBehaviour {

    public InterstitialPreloader preloader;
    AdvrEventSystem eventSystem;

    public static bool isInterstitialLoaded = false;

    // Use this for initialization
    void Awake() {

        // The flag is static and outlives scene loads, so it is cleared on every Awake.
        isInterstitialLoaded = false;

        eventSystem = preloader.GetComponent<AdvrEventSystem>();
    }

    public void Start()
    {
        LoadVideoAd();
    }

	public void LoadVideoAd() {
		InterstitialAdData.ReturnScene = SceneManager.GetActiveScene ().name;
		print (InterstitialAdData.ReturnScene);

		preloader.PreloadInterstitial ();

        // Each LoadVideoAd call adds another pair of handlers to the event system.
        eventSystem.OnAdLoaded += OnInterstitialLoad;
        eventSystem.OnAdFailed += OnInterstitialFailed;
	}

    public void StartInterstitial()
    {
        if (isInterstitialLoaded)
        {
            SceneManager.LoadScene("InterstitialScene");
        }
        
    }

    public void OnInterstitialLoad()
    {
        Debug.Log("Interstitial Scene preloaded!");
        isInterstitialLoaded = true;
    }
    

    public void OnInterstitialFailed()
    {
        Debug.Log("Interstitial Scene preload failed.");
    }

}
