using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Detects whether user is gazing at the ad and gaze triggers.
/// </summary>
public class AdViewDetection : MonoBehaviour, IGvrGazeResponder {

	CubeSettings cubeSettings;
	CubeManager cubeManager;
	AdManager adManager;
	AdvrEventSystem eventSystem;
	bool isGazingAt = false;
	bool isAdLoaded = false;
	System.Diagnostics.Stopwatch cubeGazeStopWatch;
	/// <summary>
	/// The first-view watch runs from Start until the first gaze enter. It is then reset and stays
	/// stopped, so that time is reported only once.
	/// </summary>
	System.Diagnostics.Stopwatch cubeFirstViewStopWatch;

	Quaternion originalRotation;


	void Start() {
		cubeGazeStopWatch = new System.Diagnostics.Stopwatch ();
		cubeFirstViewStopWatch = new System.Diagnostics.Stopwatch ();
		cubeFirstViewStopWatch.Start ();
		FaceUser ();
		if (!cubeSettings.isReward) {
			GetComponent<GazeButton>().SetClickCallback(StartCubeMode);
		}

		if (cubeSettings.googleAnalytics == null) {
			Debug.Log("VR Ads: Analytics not configured correctly.");
		}
	}
		

	void Awake() {
		cubeSettings = GetComponentInParent<CubeSettings>();
		cubeManager = GetComponent<CubeManager>();
		adManager = GetComponent<AdManager>();

		Debug.Log ("Starting VR Ads SDK v7b");

		eventSystem = GetComponent<AdvrEventSystem>();
		eventSystem.OnAdLoaded +=
			() => { 
				isAdLoaded = true;
			};
	}

	void Update() {

		if (cubeManager.cubeMode == null) {
			return;
		}

		// When VR mini-ad is main focus and another DRAMERIA ad appears, reset position.
		if (!cubeManager.cubeMode.IsActive() && !cubeSettings.isReward) {
			// While the cube is idle, loaded and gazed at, rotation is stopped and the loading bar
			// is shown on every frame.
			if (isAdLoaded && isGazingAt)  {
				ResetRotation();
			}
		}

	}

	/// <summary>
	/// Guarded so that a second trigger while active doesn't resend the click event or the click
	/// URL.
	/// </summary>
	void StartCubeMode() {
		if (!cubeManager.cubeMode.IsActive()) {
			cubeManager.StartCubeMode();
			eventSystem.NotifyGazeClick();
			adManager.RequestClickUrl();
		}
	}

	private void ResetRotation () {
		GetComponent<GazeButton>().OnGazeEnter();
		GetComponent<RotateAd> ().stopRotation ();
		GetComponent<GazeButton> ().SetLoadingBar (true);

	}

	/// <summary>
	/// LookAt aims the parent's forward axis at the camera, and the 180° turn reverses it. Clearing
	/// localRotation keeps the child on that heading.
	/// </summary>
	public void FaceUser() {
		transform.parent.LookAt(Camera.main.transform.position);
		transform.parent.Rotate(Vector3.up, 180);
		transform.localRotation = Quaternion.identity;
	}

	// Stop Rotating when user is focusing on the ad because GVR Look and Select Delay needs a stable reticle.
	#region IGvrGazeResponder implementation
	public void OnGazeEnter() {

		isGazingAt = true;
		if (cubeFirstViewStopWatch.IsRunning) {
			cubeFirstViewStopWatch.Stop();
			eventSystem.NotifyGazeStarted(cubeFirstViewStopWatch.ElapsedMilliseconds);
			cubeFirstViewStopWatch.Reset();
		}

		// If cube is not active, post enter callback.
		if (cubeManager.cubeMode != null && !cubeManager.cubeMode.IsActive() && isAdLoaded) {
			// -1 marks a repeat gaze. Analytics logs only values above zero as first-gaze time.
			GetComponent<AdvrEventSystem> ().NotifyGazeStarted (-1);
			cubeGazeStopWatch.Start ();
		}

		if (cubeManager.cubeMode == null) {
			Debug.Log("VR Ads: Configuration error. Please check your Native Ad Unit ID.");
		}

	}

	public void OnGazeExit() {
		isGazingAt = false;

		// If cube is not active, post exit callback and reset the Cube.
		if (cubeManager.cubeMode != null && !cubeManager.cubeMode.IsActive()) {
			GetComponent<GazeButton>().ResetLoadingBar();
			GetComponent<GazeButton>().OnGazeExit();
			cubeGazeStopWatch.Stop();
			eventSystem.NotifyGazeExit(cubeGazeStopWatch.ElapsedMilliseconds);
			cubeGazeStopWatch.Reset();
			GetComponent<RotateAd>().startRotation();
			GetComponent<GazeButton>().SetLoadingBar (false);
		}

	}
	// If it's not a rewarded ad, start Cube mode.
	public void OnGazeTrigger() {
		if (cubeManager.cubeMode != null && !cubeManager.cubeMode.IsActive() && !cubeSettings.isReward && isAdLoaded) {
			StartCubeMode();
		}
	}
	#endregion
}
