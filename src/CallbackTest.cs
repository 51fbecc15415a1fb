using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// This class is a template to create your own callbacks when various cube events occur.
/// </summary>
public class CallbackTest : MonoBehaviour {

	/// <summary>
	/// Assign the cube's event system in the Inspector. Start subscribes to it, so events raised
	/// earlier are missed.
	/// </summary>
	public AdvrEventSystem myCube;

	// Use this for initialization
	void Start () {
		myCube.OnSkipClicked += SkipCallback;
    myCube.OnRewardFinished += RewardCallback;
    myCube.OnCubeGazeEnter += GazeEnterCallback;
    myCube.OnCubeGazeExit += GazeExitCallback;
		myCube.OnVideoStart += VideoStartCallback;
    myCube.OnAdLoaded += AdLoadedCallback;
	}
	
	// Update is called once per frame
	void Update () {

	}

  private void AdLoadedCallback() {
    Debug.Log("Callback: Ad loaded");
  }

	/// <summary>
	/// Receives the skip time from NotifySkipClicked.
	/// </summary>
	private void SkipCallback(long firstSkipTime) {
    Debug.Log("Callback: Skip clicked");
	}
  private void RewardCallback() {
    Debug.Log("Callback: Reward user");
  }

  private void GazeEnterCallback(long firstGazeTime) {
    Debug.Log("Callback: Gaze started");
  }

  private void GazeExitCallback(long gazeTime) {
    Debug.Log("Callback: Gaze ended");
  }

  private void VideoStartCallback() {
    Debug.Log("Callback: Video started");
  }
}
