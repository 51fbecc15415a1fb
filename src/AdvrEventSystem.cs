using UnityEngine;

using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Cube event system allows any class to register for any associated events such as gaze click or skip clicked.
/// Simply add a delegate type instance of the callback you are interested in. This class is meant for internal
/// use and those wishing to receive the events. Scripting attached to the CubeAd gameObject is allowed to invoke
/// event calls directly, by design.
/// </summary>
public class AdvrEventSystem : MonoBehaviour {
  public delegate void RewardAction();
  public event RewardAction OnRewardFinished;

  public delegate void AdLoadedAction();
  public event AdLoadedAction OnAdLoaded;

  public delegate void PanoAdLoadedAction(string URL);
  public event PanoAdLoadedAction OnPanoAdLoaded;

  public delegate void AdLoadFailedAction();
  public event AdLoadFailedAction OnAdFailed;

  // Called when user skip for video.
  public delegate void SkipAction(long firstSkipTime);
  public event SkipAction OnSkipClicked;

  // Called when gaze has started at Cube. Useful for playing sound or haptic feedback.
  public delegate void GazeEnterAction(long firstGazeTime);
  /// <summary>
  /// firstGazeTime is the milliseconds before the first gaze, or -1 for later gazes.
  /// </summary>
  public event GazeEnterAction OnCubeGazeEnter;

  // Called when gaze has exited Cube. Useful for stopping sound or haptic fedback.
  public delegate void GazeExitAction(long gazeTime);
  /// <summary>
  /// gazeTime is in milliseconds.
  /// </summary>
  public event GazeExitAction OnCubeGazeExit;

  // Called when the customized video starts.
  public delegate void VideoAction();
  public event VideoAction OnVideoStart;

  // Called when a gaze click occurs.
  public delegate void GazeClickAction();
  public event GazeClickAction OnGazeClick;

  // Called when the Cube self closes.
  public delegate void VideoAutoCloseAction();
  public event VideoAutoCloseAction OnVideoAutoClose;

  // Called when the user clicks install.
	public delegate void InstallAction(long currentPosition, long firstInstallTime);
  /// <summary>
  /// A negative firstInstallTime marks a sent notification rather than an install click.
  /// </summary>
  public event InstallAction OnInstall;

  // Called when video starts to close.
  public delegate void VideoEndedAction(long watchTime);
  public event VideoEndedAction OnVideoEnded;

	/// <summary>
	/// Raised when the whole video has played. OnVideoEnded covers closing.
	/// </summary>
	public delegate void VideoFinishedAction();
	public event VideoFinishedAction OnVideoFinished;

	void Start () {
	}

	void Update () {
	}


  /// <summary>
  /// Each Notify checks for subscribers because invoking an event with none throws
  /// NullReferenceException. With no subscribers the call does nothing.
  /// </summary>
  public void NotifyAdLoaded() {
    if (OnAdLoaded != null) {
      OnAdLoaded();
    }
  }

  public void NotifyPanoAdLoaded(string URL) {
    if (OnPanoAdLoaded != null) {
      OnPanoAdLoaded(URL);
    }
  }

  public void NotifyVideoAutoClose() {
    if (OnVideoAutoClose != null) {
      OnVideoAutoClose();
    }
  }

  public void NotifyGazeClick() {
    if (OnGazeClick != null) {
      OnGazeClick();
    }
  }
  public void NotifyRewardCompleted() {
    if (OnRewardFinished != null) {
      OnRewardFinished();
    }
  }

  public void NotifyGazeStarted(long firstGazeTime) {
    if (OnCubeGazeEnter != null) {
      OnCubeGazeEnter(firstGazeTime);
    }
  }

  public void NotifyVideoStarted() {
    if (OnVideoStart != null) {
      OnVideoStart();
    }
  }

  public void NotifyGazeExit(long gazeTime) {
    if (OnCubeGazeExit != null) {
      OnCubeGazeExit(gazeTime);
    }
  }

  public void NotifySkipClicked(long firstSkipTime) {
    if (OnSkipClicked != null) {
      OnSkipClicked(firstSkipTime);
    }
  }

  public void NotifyInstallClick(long currentPosition, long firstInstallTime) {
    if (OnInstall != null) {
      OnInstall(currentPosition, firstInstallTime);
    }
  }

  public void NotifyVideoEnded(long watchTime) {
    if (OnVideoEnded != null) {
      OnVideoEnded(watchTime);
    }
  }

  public void NotifyAdLoadFailed() {
    if (OnAdFailed != null) {
      OnAdFailed();
    }
	}

  // Called when the video has ended playing.
	public void NotifyVideoFinished() {
		if (OnVideoFinished != null) {
			OnVideoFinished();
		}
	}
}
