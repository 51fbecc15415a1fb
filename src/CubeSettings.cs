using UnityEngine;

/// <summary>
/// Settings of one ad cube, on the cube's parent: demo or rewarded, the cube mode, the native ad
/// unit and template, analytics, the loading bar colour, and what to hide and mute while its video
/// plays.
/// </summary>
public class CubeSettings : MonoBehaviour {

	public enum CubeMode { Video, Notification, Videos }

	public bool isDemo;
	public bool isReward;
	public CubeMode cubeMode = CubeMode.Video;

	public string NativeAdUnitId;
	public string TemplateId;

	public GoogleAnalyticsV4 googleAnalytics;

	public Color barColor = Color.white;

	/// <summary>
	/// Hidden while the video plays and shown again when it ends.
	/// </summary>
	public GameObject[] objectsToHide = new GameObject[0];

	/// <summary>
	/// Muted while the video plays and unmuted when it ends.
	/// </summary>
	public AudioSource[] audioSources = new AudioSource[0];

	/// <summary>
	/// How far in front of the main camera the cube plays its video.
	/// </summary>
	public float videoDistance = 2f;

	/// <summary>
	/// Where the cube moves to play its video: videoDistance along the main camera's forward axis.
	/// </summary>
	public Vector3 GetTargetVideoPosition() {
		Camera cam = Camera.main;
		return cam.transform.position + cam.transform.forward * videoDistance;
	}
}
