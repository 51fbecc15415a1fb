/*
 * Shows a cached ad at start and, while enabled, reacts to ad listener events: a destroyed ad
 * calls loadGame, and an error calls VSToGVRAds when VSAdsAtFirst is set, otherwise loads the same
 * way.
 */
using UnityEngine;
using AirpushSDK;
public class Demo : MonoBehaviour
{
    public AdListenerManager m_AdListener;
    public CallAdManager manager;

    private bool once;
    public SwitchAds adSwitchScript;

    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1;
        once = true;
        manager.call_ShowCachedAd();
    }

    void OnEnable()
    {
        m_AdListener.OnAdDestroyed += LoadNextLevel;
        m_AdListener.OnAdStarted += AdStarted;
        m_AdListener.OnErrorOccurred += AdError;
    }

    void OnDisable()
    {
        // Removes the same three handlers added in OnEnable, so a disabled component gets no ad
        // callbacks.
        m_AdListener.OnAdDestroyed -= LoadNextLevel;
        m_AdListener.OnAdStarted -= AdStarted;
        m_AdListener.OnErrorOccurred -= AdError;
    }


    void LoadNextLevel()
    {
        adSwitchScript.loadGame();
    }

    void AdStarted()
    {
    }

    void AdError()
    {
        if (adSwitchScript.VSAdsAtFirst)
        { 
           adSwitchScript.VSToGVRAds();
        }
        else
        { 
           LoadNextLevel();
        }
        Debug.Log("error occured");
    }
}
