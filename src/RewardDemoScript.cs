/*
 * Shows a rewarded ad and routes to a scene based on the result. showAd instantiates the ad
 * prefab, cancels the revive panel's timeout, and subscribes to the ad's failed, finished, skip
 * and loaded events. A finished reward reloads the current level. Failure, skip and back all load
 * "AdScene". VRSetup is hidden while this screen is up and re-enabled on finish.
 */
using UnityEngine;

public class RewardDemoScript : MonoBehaviour
{
    public bool adStarted;
    public GameObject gameParent;
    bool adActive;
    public GameObject rewardAdPrefab, menu;
    private GameObject cloneAd;
    public GameObject rewardedAdObj;
    bool adLoaded;
    GameObject VRSetup;

    void Start()
    {
        adStarted = false;
        adActive = false;
        Time.timeScale = 1;

        // Finds the VRSetup clone by its exact name; if it is absent, nothing is hidden or
        // restored.
        VRSetup = GameObject.Find("VRSetup(Clone)");
        if (VRSetup != null)
        {
            VRSetup.SetActive(false);
        }

    }

    void OnAdFinished()
    {
        adActive = false;
        rewardedAdObj.SetActive(false);
        menu.SetActive(false);
        gameParent.SetActive(true);
        if (VRSetup != null)
        {
            VRSetup.SetActive(true);
        }
        // Reloading the current level is the reward outcome; the objects toggled above only matter
        // until the reload.
        Application.LoadLevel(Application.loadedLevel);
    }

    void OnAdFailedToLoad()
    {
        adStarted = false;
        Application.LoadLevel("AdScene");

    }

    void OnSkip(long skipTime)
    {
        Application.LoadLevel("AdScene");
    }

    void Update()
    {
        // The loaded event only sets a flag, so cube mode starts on the next Update.
        if (adLoaded)
        {
            cloneAd.GetComponentInChildren<CubeManager>().StartCubeMode();
            adLoaded = false;
        }
    }

    public void backBtn()
    {
        Application.LoadLevel("AdScene");
    }
    public void showAd()
    {

        // adActive blocks a second ad until OnAdFinished clears it. Failure and skip leave it set,
        // but they also change scene.
        if (!adActive)
        {

            adStarted = true;
            // Stops the revive panel's 22 s gameOver timer so it cannot send the player back
            // mid-ad.
            revivePanelScript.revivePanelInstance.canclInvokeFtn();
            adActive = true;
            // Set on the prefab before Instantiate, so the clone copies isReward true.
            rewardAdPrefab.GetComponent<CubeSettings>().isReward = true;
            cloneAd = GameObject.Instantiate(rewardAdPrefab, new Vector3(0, 0.6f, 1.627f), Quaternion.identity) as GameObject;
            menu.SetActive(false);
            cloneAd.GetComponentInChildren<AdvrEventSystem>().OnAdFailed += OnAdFailedToLoad;
            cloneAd.GetComponentInChildren<AdvrEventSystem>().OnRewardFinished += OnAdFinished;
            cloneAd.GetComponentInChildren<AdvrEventSystem>().OnSkipClicked += OnSkip;
            cloneAd.GetComponentInChildren<AdvrEventSystem>().OnAdLoaded += onAdLoaded;

        }
    }

    void onAdLoaded()
    {
        adLoaded = true;
    }
}
