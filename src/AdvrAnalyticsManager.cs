/*
 * Turns cube events into Google Analytics hits. Awake fetches the sibling event system and the
 * parent CubeSettings, and Start subscribes one handler per event, so events raised before Start
 * are not logged. Each handler sends one or two hits through cubeSettings.googleAnalytics under
 * the Cube, Video or Notification category. Several events carry a number whose sign picks the
 * hit: a positive or non-negative time is logged as a duration, and anything else as a plain count
 * of 1.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Analytics manager for Google Analytics. When cube's event system posts events, this class
/// calls the Google Analytics wrapper.
/// </summary>
public class AdvrAnalyticsManager : MonoBehaviour {

	/// <summary>
	/// These category strings are what reports group by, so renaming one splits its events across
	/// two categories.
	/// </summary>
	private const string EVENT_CATEGORY_CUBE = "AdCube";
	private const string EVENT_CATEGORY_VIDEO = "Video";
	private const string EVENT_CATEGORY_NOTIFICATION = "Notification";
	private AdvrEventSystem eventSystem;
	private CubeSettings cubeSettings;

	/// <summary>
	/// Fetched in Awake so the references exist before Start subscribes and before any event can
	/// reach a handler.
	/// </summary>
	void Awake() {
		eventSystem = GetComponent<AdvrEventSystem>();
		cubeSettings = GetComponentInParent<CubeSettings>();
	}

	// Register for event system's callback so we can log events.
	void Start() {
		// Handlers are added in Start and never removed here.
		eventSystem.OnVideoFinished += VideoFinishedCallback;
		eventSystem.OnCubeGazeEnter += GazeEnterCallback;
		eventSystem.OnCubeGazeExit += GazeExitCallback;
		eventSystem.OnGazeClick += GazeClickCallback;
		eventSystem.OnVideoStart += VideoStartCallback;
		eventSystem.OnVideoEnded += VideoEndedCallback;
		eventSystem.OnVideoAutoClose += VideoAutoCloseCallback;
		eventSystem.OnSkipClicked += SkipClickedCallback;
		eventSystem.OnInstall += InstallClickedCallback;
	}

	// Log callbacks.

	private void GazeEnterCallback(long firstGazeTime) {
		// AdViewDetection sends the first-view time in milliseconds, or -1 for a later gaze start;
		// a -1, or a first gaze of exactly 0 ms, is logged as GazeEnter with value 1.
		if (firstGazeTime > 0) {
			cubeSettings.googleAnalytics.LogEvent(
				new EventHitBuilder()
				.SetEventCategory(AdvrAnalyticsManager.EVENT_CATEGORY_CUBE)
				.SetEventAction("FirstGazeTime")
				.SetEventValue(firstGazeTime)
				.SetEventLabel("Amount of time it took the user to first gaze at the cube"));
		} else {
			cubeSettings.googleAnalytics.LogEvent(
				new EventHitBuilder()
				.SetEventCategory(AdvrAnalyticsManager.EVENT_CATEGORY_CUBE)
				.SetEventAction("GazeEnter")
				.SetEventValue(1L)
				.SetEventLabel("User started gazing at cube"));
		}
	}

	/// <summary>
	/// Each exit sends two hits: the gaze duration in milliseconds, then a count of 1.
	/// </summary>
	private void GazeExitCallback(long gazeTime) {
		cubeSettings.googleAnalytics.LogEvent(
			new EventHitBuilder()
			.SetEventCategory(AdvrAnalyticsManager.EVENT_CATEGORY_CUBE)
			.SetEventAction("GazeTime")
			.SetEventValue(gazeTime)
			.SetEventLabel("Amount of time user gazed at the cube before stopping gazing"));
		cubeSettings.googleAnalytics.LogEvent(
			new EventHitBuilder()
			.SetEventCategory(AdvrAnalyticsManager.EVENT_CATEGORY_CUBE)
			.SetEventAction("GazeExit")
			.SetEventValue(1L)
			.SetEventLabel("User stopped gazing at cube"));
	}

	/// <summary>
	/// Logged once for each gaze-triggered cube action.
	/// </summary>
	private void GazeClickCallback() {
		cubeSettings.googleAnalytics.LogEvent(
			new EventHitBuilder()
			.SetEventCategory(AdvrAnalyticsManager.EVENT_CATEGORY_CUBE)
			.SetEventAction("GazeTrigger")
			.SetEventValue(1L)
			.SetEventLabel("User gaze triggerd a cube action"));
	}

	/// <summary>
	/// Logged when the cube closes itself after its video ends.
	/// </summary>
	private void VideoAutoCloseCallback () {
		cubeSettings.googleAnalytics.LogEvent(
			new EventHitBuilder()
			.SetEventCategory(AdvrAnalyticsManager.EVENT_CATEGORY_CUBE)
			.SetEventAction("AutoClosed")
			.SetEventValue(1L)
			.SetEventLabel("Cube closed itself due to video ending"));
	}

	/// <summary>
	/// A positive value is the time to the first skip; zero or a negative value is logged as a
	/// close press.
	/// </summary>
	private void SkipClickedCallback(long firstSkipTime) {
		if (firstSkipTime > 0) {
			cubeSettings.googleAnalytics.LogEvent(
				new EventHitBuilder()
				.SetEventCategory(AdvrAnalyticsManager.EVENT_CATEGORY_VIDEO)
				.SetEventAction("SkipTime")
				.SetEventValue(firstSkipTime)
				.SetEventLabel("Amount of time it took the user to first skip the video"));
		} else {
			cubeSettings.googleAnalytics.LogEvent(
				new EventHitBuilder()
				.SetEventCategory(AdvrAnalyticsManager.EVENT_CATEGORY_VIDEO)
				.SetEventAction("Close")
				.SetEventValue(1L)
				.SetEventLabel("User pressed close button to end video"));
		}
	}

	/// <summary>
	/// A negative install time marks a sent notification, logged under Notification with the
	/// playback position as its value; zero or more is logged under Video as the time to the first
	/// learn-more click.
	/// </summary>
	private void InstallClickedCallback(long currentPosition, long firstInstallTime) {
		if (firstInstallTime < 0) {
			cubeSettings.googleAnalytics.LogEvent(
					new EventHitBuilder()
					.SetEventCategory(AdvrAnalyticsManager.EVENT_CATEGORY_NOTIFICATION)
					.SetEventAction("Sent")
					.SetEventValue(currentPosition)
					.SetEventLabel("A notification was sent to the user"));
		} else {
			cubeSettings.googleAnalytics.LogEvent(
				new EventHitBuilder()
				.SetEventCategory(AdvrAnalyticsManager.EVENT_CATEGORY_VIDEO)
				.SetEventAction("InstallTime")
				.SetEventValue(firstInstallTime)
				.SetEventLabel("Amount of time it took the user to first click learn more for the video"));
		}
	}

	private void VideoStartCallback() {
		cubeSettings.googleAnalytics.LogEvent(
			new EventHitBuilder()
			.SetEventCategory(AdvrAnalyticsManager.EVENT_CATEGORY_CUBE)
			.SetEventAction("TransformStart")
			.SetEventValue(1L)
			.SetEventLabel("Cube is transforming into a video player"));
	}

	/// <summary>
	/// Sends two hits: the watch time in milliseconds under Video, then the cube's transform-back
	/// count under Cube.
	/// </summary>
	private void VideoEndedCallback(long watchTime) {
		cubeSettings.googleAnalytics.LogEvent(
			new EventHitBuilder()
			.SetEventCategory(AdvrAnalyticsManager.EVENT_CATEGORY_VIDEO)
			.SetEventAction("GazeTime")
			.SetEventValue(watchTime)
			.SetEventLabel("The number of milliseconds this video was watched"));
		cubeSettings.googleAnalytics.LogEvent(
			new EventHitBuilder()
			.SetEventCategory(AdvrAnalyticsManager.EVENT_CATEGORY_CUBE)
			.SetEventAction("TransformStop")
			.SetEventValue(1L)
			.SetEventLabel("Video player is transforming back to a cube"));
	}


	/// <summary>
	/// Logged only when the whole video has played.
	/// </summary>
	private void VideoFinishedCallback() {
		cubeSettings.googleAnalytics.LogEvent(
			new EventHitBuilder()
			.SetEventCategory(AdvrAnalyticsManager.EVENT_CATEGORY_VIDEO)
			.SetEventAction("VideoFinished")
			.SetEventValue(1L)
			.SetEventLabel("User finished the entire video"));
	}
}
