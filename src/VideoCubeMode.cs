/*
 * A cube mode that plays a video ad on the cube. Awake gathers components and, for reward cubes,
 * hides four faces. Start then wires CubeManager's right panel as the side button and, in demo
 * mode, loads a local video. Enter records the side button's texture, starts a stopwatch, moves
 * the parent to the video position, hides and mutes scene objects, and starts playback. Exit
 * reverses this and sets videoFinishTrigger. Update waits for the animator to reach Idle, then
 * reports the reward, destroys the cube, or enters NotificationCubeMode. Update also raises the
 * ad-loaded event once, when the player first becomes Ready.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VideoCubeMode : MonoBehaviour, ICubeMode{

    private CubeSettings cubeSettings;
    private CubeManager cubeManager;

    public Texture closeTexture;
    Texture originalSideButtonTexture;
    public Texture installTexture;
    public GameObject videoObject;
	public GameObject progressBar;
	public GvrVideoPlayerTexture videoTexturePlayer;

    /// <summary>
    /// Stays null until the first Enter, and GetProgress returns 0 until then.
    /// </summary>
    private System.Diagnostics.Stopwatch videoStopWatch = null;

    private const float DEMO_VIDEO_LENGTH = 22.0f;
    /// <summary>
    /// The assets folder inside the app's package, read when the demo cube starts.
    /// </summary>
    private static string localPath { get { return "jar:file://" + Application.dataPath + "!/assets/"; } }
    private const string localVideoName = "default.mp4";

    private bool isCubeVideoModeActive = false;
    private Vector3 originalPosition;
    private bool didFinishVideo = false;
    private bool didClickVideoButton = false;
    private bool videoFinishTrigger = false;
    /// <summary>
    /// Starts true and is cleared after the first NotifyAdLoaded, so the event fires once per
    /// component lifetime.
    /// </summary>
    private bool adLoadTrigger = true;
    private int startVideoHash = Animator.StringToHash("gazeTrigger");
    private int endVideoHash = Animator.StringToHash("EndTrigger");
    private AdvrEventSystem eventSystem;
    private bool isVideoButtonLearnMore = false;
    /// <summary>
    /// A fraction of playback, not seconds: with a 20 s video the reward side button appears once
    /// progress passes 0.3, at about 6 s.
    /// </summary>
    private const float INSTALL_BUTTON_DELAY = 0.3f;
    private bool didClickInstall = false;

    private GameObject videoSideButton;

    void Start()
    {
        // Relies on Awake having already set cubeManager.
        videoSideButton = cubeManager.rightPanel;
        videoSideButton.GetComponent<GazeButton>().SetClickCallback(OnVideoButtonClicked);

        // These Resources loads replace any textures assigned in the inspector.
        closeTexture = (Texture2D)Resources.Load("CloseAd");
        installTexture = (Texture2D)Resources.Load("InstallButton");

		if (cubeSettings.isDemo) {

			SetVideoType(GvrVideoPlayerTexture.VideoType.Other);
			SetVideoName(localPath + localVideoName);
			SetVideoContentId(localPath + localVideoName);
			videoObject.GetComponent<GvrVideoPlayerTexture>().Init();
		}

		originalPosition = this.transform.position;
    }

    void Awake()
    {
        cubeSettings = GetComponentInParent<CubeSettings>();
        cubeManager = GetComponent<CubeManager>();
        videoObject = GetComponentInChildren<PlayVideo>().gameObject;
        eventSystem = GetComponent<AdvrEventSystem>();

		progressBar = GameObject.Find ("GVRProgressBar");
		videoTexturePlayer = videoObject.GetComponent<GvrVideoPlayerTexture>();
        // For reward cubes, the Right, Left, Bottom and Back children are switched off.
        if(cubeSettings.isReward) {
            transform.Find("Right").gameObject.SetActive(false);
			transform.Find ("Left").gameObject.SetActive (false);
			transform.Find ("Bottom").gameObject.SetActive (false);
			transform.Find ("Back").gameObject.SetActive (false);

        }

    }

	void LateUpdate() {
		if (isCubeVideoModeActive == true) {
			SetProgress (GetProgress ());
		}
	}

    void Update()
    {
		bool isDemoVideo = cubeSettings.isDemo;
		isDemoVideo = false;

        if(cubeSettings.isReward && !videoSideButton.activeSelf)
        {
            float progress = GetProgress();
            if(progress > INSTALL_BUTTON_DELAY)
            {
                videoSideButton.SetActive(true);
            }
        }

        if (isDemoVideo || videoTexturePlayer.PlayerState == GvrVideoPlayerTexture.VideoPlayerState.Ready)
        {
            if (adLoadTrigger)
            {
                GetComponent<AdvrEventSystem>().NotifyAdLoaded();
                adLoadTrigger = false;
            }
        }

        // Ended stays set across frames, so didFinishVideo limits OnVideoFinish to one call per
        // playback.
        if ((videoObject.GetComponent<GvrVideoPlayerTexture>().PlayerState == GvrVideoPlayerTexture.VideoPlayerState.Ended) &&
            !didFinishVideo && isCubeVideoModeActive)
        {
            OnVideoFinish();
        }

        if (!isCubeVideoModeActive && videoFinishTrigger)
        {
            // Cleanup waits until animator layer 0 is back in the "Idle" state after the end
            // trigger fired in Exit.
            if (cubeManager.myAnimator.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
            {
                    videoSideButton.GetComponent<Renderer>().material.mainTexture = originalSideButtonTexture;
                    videoObject.GetComponent<PlayVideo>().StopVideo();
                    if (didFinishVideo)
                    {
                        GetComponent<AdvrEventSystem>().NotifyRewardCompleted();
                    }

                    // A reward cube whose side button was never clicked destroys its parent; every
                    // other case moves to the notification mode.
                    if (cubeSettings.isReward && !didClickVideoButton)
                    {
                        Destroy(transform.parent.gameObject);
                    }
                    else
                    {
                        GetComponent<NotificationCubeMode>().Enter();
                    }
                    // Cleared so this cleanup runs once per Exit.
                    videoFinishTrigger = false;  
            }
        }
    }

    private void OnVideoFinish() {
        didFinishVideo = true;
        eventSystem.NotifyVideoFinished();

        // A pending Exit is cancelled at the start of Exit, so a manual exit before this timer
        // fires does not run it twice.
        if(didClickInstall || cubeSettings.isReward)
        {
            Invoke("Exit", 2.0f);
            eventSystem.NotifyVideoAutoClose();
        }
        else {
            Invoke("Exit", 5.0f);
        }
        
    }

    /// <summary>
    /// t grows by deltaTime/timeToMove each frame, so with timeToMove 1 at 60 fps the move spans
    /// about 60 frames. Vector3.Lerp clamps t to [0,1], so the last step lands exactly on the
    /// target. The transform parameter is the object being moved, not this component's own
    /// transform.
    /// </summary>
    public IEnumerator MoveToPosition(Transform transform, Vector3 position, float timeToMove)
    {
        Vector3 currentPos = transform.position;
        float t = 0f;
        while (t < 1)
        {
            t += Time.deltaTime / timeToMove;
            transform.position = Vector3.Lerp(currentPos, position, t);
            this.GetComponent<AdViewDetection>().FaceUser();
            yield return null;
        }
    }

    void OnVideoButtonClicked()
    {
        didClickVideoButton = true;

        // In reward and interstitial contexts the side button acts as an install button; otherwise
        // it is a skip.
        if(isVideoButtonLearnMore) {
            // Position and first install time are both reported as 0.
            eventSystem.NotifyInstallClick(/* currentPosition */ 0, /* firstInstallTime */ 0);   
        }
        else
        {
            eventSystem.NotifySkipClicked(/* firstSkipTime */ 0);
        }
       
        Exit();
    }

    /// <summary>
    /// If the video already finished, Exit is scheduled in 2 s. The install click reports the
    /// player's current position.
    /// </summary>
    void SendInstallNotification() {
        didClickInstall = true;
        if(didFinishVideo){
             Invoke("Exit", 2.0f);
        }
       
        GetComponent<NotificationCubeMode>().Notify();
        eventSystem.NotifyInstallClick(videoObject.GetComponent<GvrVideoPlayerTexture>().CurrentPosition, /* firstInstallTime */ 0);
    }

    public bool IsActive() {
        return isCubeVideoModeActive;
    }

    public void InitAdData(string videoUrl) {
        SetVideoType(GvrVideoPlayerTexture.VideoType.Dash);
        SetVideoName(videoUrl);
        SetVideoContentId(videoUrl);
        videoObject.GetComponent<GvrVideoPlayerTexture>().Init();
    }

    void SetVideoName(string videoName) {
        videoObject.GetComponent<GvrVideoPlayerTexture>().videoURL = videoName;
    }

    void SetVideoType(GvrVideoPlayerTexture.VideoType videoType) {
        videoObject.GetComponent<GvrVideoPlayerTexture>().videoType = videoType;
    }

    void SetVideoContentId(string videoContentId) {
        videoObject.GetComponent<GvrVideoPlayerTexture>().videoContentID = videoContentId;
    }


    public void PlayVideo ()
    {
        videoObject.GetComponent<PlayVideo>().StartVideo();
    }

    /// <summary>
    /// Per-playback flags are cleared so the Update and OnVideoFinish checks start fresh.
    /// </summary>
    public void Enter()
    {
        isCubeVideoModeActive = true;
        didFinishVideo = false;
        didClickVideoButton = false;
        didClickInstall = false;

        GetComponent<AdvrEventSystem>().NotifyVideoStarted();
        GetComponent<RotateAd>().stopRotation();
        if (GetComponent<GazeButton>() != null)
        {
            GetComponent<GazeButton>().SetLoadingBar(false);
        }

        videoSideButton.GetComponent<GazeButton>().SetCollider(true);
        // Saved here so Update can restore it after the end animation.
        originalSideButtonTexture = videoSideButton.GetComponent<Renderer>().material.mainTexture;
        isVideoButtonLearnMore = cubeSettings.isReward || InterstitialConfig.isInterstitial();

        videoSideButton.GetComponent<Renderer>().material.mainTexture = isVideoButtonLearnMore ? installTexture : closeTexture;
       
        videoStopWatch = new System.Diagnostics.Stopwatch();

        videoStopWatch.Start();

        GetComponent<Animator>().SetTrigger(startVideoHash);
        videoObject.GetComponent<PlayVideo>().StartVideo();
        StartCoroutine(MoveToPosition(this.transform.parent, cubeSettings.GetTargetVideoPosition(), 1.0f));

        foreach (GameObject obj in cubeSettings.objectsToHide)
        {
            if (obj != null)
            {
                obj.SetActive(false);
            }
        }

        foreach (AudioSource soundObj in cubeSettings.audioSources)
        {
            if (soundObj != null)
            {
                soundObj.mute = true;
            }
        }

        // With autoSend on and outside an interstitial, the install notification goes out as soon
        // as the video starts.
        if (AdvrNotificationHelper.autoSend && !InterstitialConfig.isInterstitial())
        {
            SendInstallNotification();
        }

    }

	float GetProgress() {
		float percentage = 0;

		if (videoStopWatch == null)
        {
			return 0f;
		}

        // The 1f factor keeps the division floating-point. Example: position 5000 of duration
        // 20000 gives 0.25.
        if (Application.platform == RuntimePlatform.Android && videoTexturePlayer.VideoDuration !=0 ) {
			percentage = videoTexturePlayer.CurrentPosition / (videoTexturePlayer.VideoDuration*1f);
        }
          
		// The lower bound keeps the bar from collapsing to zero width. Off Android the result is
		// always 0.00001.
		percentage = Mathf.Clamp (percentage, 0.00001f, 1.0f);

		return percentage;
	}

	void SetProgress(float percentage) {


		Vector3 scale = progressBar.transform.localScale;
		Vector3 position = progressBar.transform.localPosition;

		scale.x = percentage;

		// For a bar whose full width is one local unit, this keeps its left edge at -0.5. Example:
		// p = 0.25 gives scale 0.25 and centre -0.375, so the bar spans -0.5 to -0.125.
		position.x = (percentage - 1.0f) / 2.0f;


		progressBar.transform.localScale = scale;
		progressBar.transform.localPosition = position;
	}

    public void Exit()
    {
        CancelInvoke("Exit");

        isCubeVideoModeActive = false;

        GetComponent<Animator>().SetTrigger(endVideoHash);
        StartCoroutine(MoveToPosition(this.transform.parent, originalPosition, 1.0f));

        videoStopWatch.Stop();
        // Elapsed time is reported before Reset clears it for the next Enter.
        eventSystem.NotifyVideoEnded(videoStopWatch.ElapsedMilliseconds);
        videoStopWatch.Reset();

        if (GetComponent<GazeButton>() != null) {
            GetComponent<GazeButton>().SetLoadingBar(false);
        }

        videoSideButton.GetComponent<GazeButton>().SetCollider(false);

        // Enable auto rotation
        GetComponent<RotateAd>().startRotation();

        foreach (GameObject obj in cubeSettings.objectsToHide)
        {
            if (obj != null)
            {
                obj.SetActive(true);
            }
        }

        foreach (AudioSource soundObj in cubeSettings.audioSources)
        {
            if (soundObj != null)
            {
                soundObj.mute = false;
            }
        }

        // Set last; Update picks it up and finishes the cleanup once the animator reaches Idle.
        videoFinishTrigger = true;

    }

    void OnApplicationPause(bool paused)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            GvrVideoPlayerTexture player = videoObject.GetComponent<GvrVideoPlayerTexture>();
            if (player == null)
                return;

            if (paused)
            {
                player.Pause();
            }
            else if (isCubeVideoModeActive)
            {
                player.Play();
            }
        }
    }

}
