/*
 * Shows the cached ad on start and reloads scene index 0 when AdListenerManager reports the ad
 * destroyed or an error; handlers are added on enable and removed on disable.
 */
using UnityEngine;
using AirpushSDK;
using UnityEngine.SceneManagement;

public class DemoAdShow : MonoBehaviour {

	public AdListenerManager m_AdListener;

	public CallAdManager m_adManager;

	// Use this for initialization
	void Start () {

		m_adManager.call_ShowCachedAd();
	
	}



	void OnEnable()
	{
		m_AdListener.OnAdDestroyed+=LoadNextLevel;
		m_AdListener.OnAdStarted+=AdStarted;
		m_AdListener.OnErrorOccurred+=AdError;
	}
	void OnDisable()
	{
		m_AdListener.OnAdDestroyed-=LoadNextLevel;
		m_AdListener.OnAdStarted-=AdStarted;
		m_AdListener.OnErrorOccurred-=AdError;
	}
	
	void LoadNextLevel()
	{
		Application.LoadLevel(0);

	}
	void AdStarted()
	{

	}

	void AdError()
	{
		LoadNextLevel();
	}

}
