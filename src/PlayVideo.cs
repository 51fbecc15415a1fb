/*
 * A wrapper for a video player that only works on Android. The player is fetched only there, and
 * every player call is behind the same platform check. On other platforms, StartVideo and
 * StopVideo only toggle otherTopPanel. StopVideo pauses the video and rewinds it to 0.
 */
using UnityEngine;

public class PlayVideo : MonoBehaviour {
    public GameObject otherTopPanel;
    public bool videoInitiated= false;

    private GvrVideoPlayerTexture playerControls;
    void Awake()
    {
        if(Application.platform == RuntimePlatform.Android) {
            playerControls = GetComponent<GvrVideoPlayerTexture>();
        }
    }


	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void StartVideo() {
        if (Application.platform == RuntimePlatform.Android) {
            playerControls.Play();
        }
        otherTopPanel.SetActive(false);
    }

    public void StopVideo()
    {
        if (Application.platform == RuntimePlatform.Android) {
            playerControls.Pause();
            playerControls.CurrentPosition = 0;
        }
        otherTopPanel.SetActive(true);
    }
}
