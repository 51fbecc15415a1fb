/*
 * A cube mode that shows a notification panel. Enter stops the cube's rotation, fires the
 * notification animation, hides the loading bar and posts the AdManager's notification data. Exit
 * undoes this. In reward or interstitial contexts, Exit also reports reward completion and
 * destroys the cube. When the settings select the Videos mode, the two methods hand
 * CubeManager.cubeMode back and forth between this component and VideoCubeMode. In demo mode,
 * Start announces the ad as loaded straight away.
 */
using UnityEngine;

public class NotificationCubeMode : MonoBehaviour, ICubeMode
{

    public GameObject notification;

    private bool isCubeNotifModeActive = false;
    private CubeSettings cubeSettings;
    private CubeManager cubeManager;
    private AdvrEventSystem eventSystem;
    /// <summary>
    /// The animator parameter is hashed once, so SetTrigger avoids a string lookup on every Enter.
    /// </summary>
    private int notificationHash = Animator.StringToHash("notificationTrigger");

    public Texture iOSTexture;

    void Awake()
    {
        cubeSettings = GetComponentInParent<CubeSettings>();
        cubeManager = GetComponent<CubeManager>();
        eventSystem = GetComponent<AdvrEventSystem>();
    }

    void Start()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            notification.GetComponent<Renderer>().material.mainTexture = iOSTexture;
        }

        if (cubeSettings.isDemo)
        {
            eventSystem.NotifyAdLoaded();
        }
    }

    void Update()
    {

    }

    public void Notify()
    {

        // Reads notificationData from an AdManager on the same object, which must exist whenever
        // Notify runs.
        AdvrNotificationHelper.addNotification(this.GetComponent<AdManager>().notificationData);

    }

    public void Enter()
    {
        if (cubeSettings.cubeMode == CubeSettings.CubeMode.Videos)
        {
            cubeManager.cubeMode = this;
        }

        isCubeNotifModeActive = true;

        notification.GetComponent<MeshRenderer>().enabled = true;
        GetComponent<RotateAd>().stopRotation();
        GetComponent<Animator>().SetTrigger(notificationHash);
        GetComponent<GazeButton>().SetLoadingBar(false);

        Notify();
    }

    public void Exit()
    {
        isCubeNotifModeActive = false;

        notification.GetComponent<MeshRenderer>().enabled = false;
        GetComponent<RotateAd>().startRotation();
        GetComponent<GazeButton>().SetLoadingBar(false);

        if (cubeSettings.cubeMode == CubeSettings.CubeMode.Videos)
        {
            cubeManager.cubeMode = GetComponent<VideoCubeMode>();
        }

        // Reward completion is raised before the object is destroyed, so listeners hear it while
        // the cube still exists.
        if (cubeSettings.isReward || InterstitialConfig.isInterstitial())
        {
            eventSystem.NotifyRewardCompleted();
            Destroy(this.gameObject);
        }
    }

    public bool IsActive()
    {
        return isCubeNotifModeActive;
    }

}
