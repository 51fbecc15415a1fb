/*
 * Requests a 360 video ad through CallAdManager as soon as the scene starts.
 */
using UnityEngine;
using System.Collections;
using AirpushSDK;

public class DemoAdCall : MonoBehaviour{

	public CallAdManager m_adManager;

	void Start()
	{

		m_adManager.call_Vast3D();

		Debug.Log ("Called222222222222222222222222222");

	}

	IEnumerator waitTime()
	{
		yield return null;
		Debug.Log ("Called");


	}

}
