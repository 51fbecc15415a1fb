/*
 * Sends the player back to the ad scene 22 seconds after the panel is enabled, unless a rewarded
 * ad has started by then. A static instance lets RewardDemoScript cancel the timeout when an ad
 * begins.
 */
using UnityEngine;



public class revivePanelScript : MonoBehaviour
{
    public RewardDemoScript rewardedScript;
    public static revivePanelScript revivePanelInstance;
    void Start()
    {
        // Set in Start, so it is null until this panel's first Start.
        revivePanelInstance = this;
    }

    void OnEnable()
    {
        // Each enable schedules a fresh timeout.
        Invoke("gameOver", 22f);
    }

    void gameOver()
    {
        // The adStarted check matters when canclInvokeFtn was not reached.
        if (!rewardedScript.adStarted)
        {
            rewardedScript.backBtn();
        }

    }

    public void canclInvokeFtn()
    {
        CancelInvoke("gameOver");
    }


}
