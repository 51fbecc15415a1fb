using UnityEngine;


/// Contains configuration for the interstitial scene.
public class InterstitialConfig : MonoBehaviour{
	public AdvrEventSystem eventSystem;
	/// The 360 sphere that the 360 video will play in.
	public GameObject panoSphere;
	/// Cube room in scene.
	public GameObject cubeRoom;
    public GameObject advrCube;
    public CubeManager cubeManager;
	/// If we have a manual exit (Daydream emulation mode) show this button.
	public GazeButton intersitialCloseButton;

	// Private pano video vars
	private GvrVideoPlayerTexture panoVideoPlayer;
	private bool triggerPanoVideo = false;
	private bool isPanoVideoPlaying = false;
	private string panoVideoURL;

	void Start()
    {
        eventSystem.OnRewardFinished += ExitInterstitial;
        eventSystem.OnAdFailed += ExitInterstitial;
        eventSystem.OnAdLoaded += () => {
            cubeManager.StartCubeMode();
        };

        // Only flags the request; the video is loaded from Update on the main loop.
        eventSystem.OnPanoAdLoaded += (string URL) => {
            triggerPanoVideo = true;
            panoVideoURL = URL;
        };

        panoVideoPlayer = panoSphere.GetComponent<GvrVideoPlayerTexture>();
        intersitialCloseButton.OnGazeFinished += ExitInterstitial;
    }

	void Update () {
		if (panoVideoPlayer == null)
			return;

		// The flag is cleared after loading so each pano-loaded event loads once.
		if (triggerPanoVideo) {
			LoadPanoVideo (panoVideoURL);
			triggerPanoVideo = false;
		}


		// Play is called on every frame the player reports Ready.
		if (panoVideoPlayer.PlayerState == GvrVideoPlayerTexture.VideoPlayerState.Ready) {
			panoVideoPlayer.Play ();
			isPanoVideoPlaying = true;
		}

		if ((panoVideoPlayer.PlayerState == GvrVideoPlayerTexture.VideoPlayerState.Ended) || 
			(isPanoVideoPlaying && panoVideoPlayer.PlayerState == GvrVideoPlayerTexture.VideoPlayerState.Idle)) {
			// Ended or Idle persists across frames, so the exit is scheduled only when none is
			// pending.
			if (!IsInvoking ("ExitInterstitial"))
				Invoke ("ExitInterstitial", 6.0f);
                
        }
    }

    void LoadPanoVideo(string URL)
    {
        panoSphere.SetActive(true);
        cubeRoom.SetActive(false);
		// Move ads cube out of the scene so it does not mess up camera
		advrCube.transform.position = new Vector3 (0, 100000, 0);
		panoVideoPlayer.videoURL = URL;
		panoVideoPlayer.videoContentID = URL;
		// The URL is played as a DASH stream and also used as the content id.
		panoVideoPlayer.videoType = GvrVideoPlayerTexture.VideoType.Dash;
        panoVideoPlayer.Init();
    }

	/// Called to exit 360 Interstital scene and return to 2d return scene
	public virtual void ExitInterstitial() {

        InterstitialAdData.InInterstitial = false;

        SwitchAds.instance.loadGame();
		
	}

	/// <summary>
	/// Only Android pauses and resumes the player; resume plays only if the video had started.
	/// </summary>
	void OnApplicationPause(bool paused)
    {
        if(Application.platform == RuntimePlatform.Android)
        {
            if (panoVideoPlayer == null)
                return;

            if (paused)
            {
                panoVideoPlayer.Pause();
            }
            else if (isPanoVideoPlaying)
            {
                panoVideoPlayer.Play();
            }
        }
    }

	/// <summary>
	/// Relies on an object named exactly "InterstitialConfig" existing only in the interstitial
	/// scene.
	/// </summary>
	public static bool isInterstitial() {
		return GameObject.Find ("InterstitialConfig") != null;
	}
}
