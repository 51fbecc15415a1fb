/*
 * Tests the native-ad cube; its internal helpers are also used by RewardedVrTests. Fresh resets
 * the WWW request log, notifications and advertising id. Ad registers a template ad whose URLs all
 * point at Url and carry macros to be filled. Cube builds a CubeSettings parent and an animated
 * AdvrCube child with six faces, a notification face, a progress bar, a video child and a gaze
 * close panel, placed 3 units ahead. The tests follow an ad from fill through gaze, click, video,
 * notification and the analytics hits recorded on the parent.
 */
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class VrCubeAdTests
{
    internal const string Url = "http://127.0.0.1:9/";

    internal static void Fresh(string scene, bool android)
    {
        Scene.Fresh(scene);
        // Only the gaze-button test passes false, because it builds no ad.
        if (android) Application.platform = RuntimePlatform.Android;
        WWW.requested.Clear();
        AdvrNotificationHelper.getNotifications().Clear();
        // autoSend starts on; the skip test turns it off to see the delayed close.
        AdvrNotificationHelper.autoSend = true;
        // "AID" is the id expected in place of [ADVR_ID] and in dc_rdid.
        Host.AdvertisingId = "AID";
        Scene.MainCamera();
    }

    internal static CustomNativeTemplateAd Ad(string unit, string type = null, string package = null)
    {
        // cube_type and package_name may be null; a package name lets a test mark the app as
        // installed.
        return NativeAdRegistry.Register(unit, "tpl", new Dictionary<string, string> {
            { "product_name", "Jet" }, { "product_url", Url }, { "cube_type", type }, { "package_name", package },
            { "pixel_url", Url + "p?dc_rdid=;dc_lat=;ord=[timestamp]" }, { "impression_url", Url + "i?[ADVR_ID]&[ADVR_LAT]" },
            { "click_url", Url + "c?[ADVR_ID]" }, { "video_url", Url + "v" } },
            new Dictionary<string, Texture2D> { { "image_side", new Texture2D(2, 2) } });
    }

    internal static GameObject Cube(string unit = "unit", bool demo = false)
    {
        CubeSettings s = Scene.Make<CubeSettings>("CubeAd");
        s.isDemo = demo; s.NativeAdUnitId = unit; s.TemplateId = "tpl";
        s.googleAnalytics = s.gameObject.AddComponent<GoogleAnalyticsV4>();
        // An Animator lets the failed-load test check for the hideTrigger trigger.
        GameObject c = Scene.Make<Animator>("AdvrCube", s.transform).gameObject;
        Transform t = c.transform;
        foreach (string f in "Front Back Left Right Top Bottom Notification GVRProgressBar".Split(' ')) Scene.Make<MeshRenderer>(f, t);
        // The notification face starts off, and the end of the video is expected to turn it on.
        Face(c, "Notification").enabled = false;
        PlayVideo v = Scene.Make<PlayVideo>("Video", t);
        v.gameObject.AddComponent<GvrVideoPlayerTexture>().VideoDuration = 10000;
        v.otherTopPanel = Scene.Object("TopPanel");
        // The right panel is a gaze button with a collider and serves as the close button.
        c.AddComponent<CubeManager>().rightPanel = Button(Scene.Make<BoxCollider>("RightPanel", t).gameObject).gameObject;
        c.AddComponent<AdvrEventSystem>();
        c.AddComponent<NotificationCubeMode>().notification = t.Find("Notification").gameObject;
        c.AddComponent<AdManager>();
        c.AddComponent<AdViewDetection>();
        Button(c);
        c.AddComponent<RotateAd>();
        c.AddComponent<AdvrAnalyticsManager>();
        s.transform.position = new Vector3(0, 0, 3);
        return c;
    }

    internal static GazeButton Button(GameObject go)
    {
        go.AddComponent<MeshRenderer>();
        GazeButton b = go.AddComponent<GazeButton>();
        // The loading bar's x scale shows gaze progress: it shrinks while gazed at and returns to
        // 1 on exit.
        b.loadingBar = Scene.Make<MeshRenderer>("Bar", go.transform).gameObject;
        return b;
    }

    static Renderer Face(GameObject cube, string name) => cube.transform.Find(name).GetComponent<Renderer>();
    /// <summary>
    /// Action names of the analytics hits sent through the parent's GoogleAnalyticsV4.
    /// </summary>
    static List<string> Hits(GameObject cube) => cube.GetComponentInParent<CubeSettings>().googleAnalytics.hits.ConvertAll(h => h.action);
    static bool Playing(GameObject cube) => cube.GetComponent<VideoCubeMode>().IsActive();

    [Fact]
    public void ServedAdSkinsTheCubeAndItsVideoEndsInTheNotification()
    {
        Fresh("GVR Ad Scene", true);
        var ad = Ad("unit");
        GameObject cube = Cube();
        var helper = Scene.Make<AdvrNotificationHelper>("Helper");
        Scene.Make<CallbackTest>("Callbacks").myCube = cube.GetComponent<AdvrEventSystem>();
        Host.Run(0.5f);
        Assert.Same(ad.textures["image_side"], Face(cube, "Left").material.mainTexture);
        Assert.Equal(1, ad.impressions);
        // The impression URL gets "AID" and "1" for its two macros. The pixel URL gets
        // dc_rdid=AID, dc_lat=0, a 13-digit timestamp for ord, and kw and u fields added.
        Assert.Contains(Url + "i?AID&1", WWW.requested);
        Assert.Matches(@"dc_rdid=AID;dc_lat=0;ord=\d{13};kw=com.example.jetfighter%3A;u=", WWW.requested[0]);

        float spun = cube.transform.eulerAngles.y;
        var view = cube.GetComponent<AdViewDetection>();
        // Half a second of gaze is expected to turn the cube back to at most half its earlier y
        // angle and to bring the bar down to between 0.5 and 0.8.
        view.OnGazeEnter();
        Host.Run(0.5f, 0.01f);
        Assert.InRange(cube.transform.eulerAngles.y, 0f, spun / 2);
        Transform bar = cube.GetComponent<GazeButton>().loadingBar.transform;
        Assert.InRange(bar.localScale.x, 0.5f, 0.8f);
        view.OnGazeExit();
        Assert.Equal(1f, bar.localScale.x);

        // A trigger requests the click URL and starts the video. Three seconds later the progress
        // bar reads 0.3 and the close panel shows the "CloseAd" texture.
        view.OnGazeTrigger();
        Host.Run(3f);
        Assert.True(Playing(cube));
        Assert.Contains(Url + "c?AID", WWW.requested);
        Assert.Equal(0.3f, cube.transform.Find("GVRProgressBar").localScale.x, 3);
        GameObject side = cube.GetComponent<CubeManager>().rightPanel;
        Assert.Equal("CloseAd", side.GetComponent<Renderer>().material.mainTexture.name);

        // The video ends within the next 9.2 s, which rewards the user and shows the notification.
        // Quitting and pausing then each send one "Jet|Url" notification.
        Host.Run(9.2f);
        Assert.False(Playing(cube));
        Assert.Contains("Callback: Reward user", Host.log);
        Assert.True(Face(cube, "Notification").enabled);
        helper.gameObject.SendMessage("OnApplicationQuit", null);
        helper.gameObject.SendMessage("OnApplicationPause", true);
        Assert.Equal(new[] { "Jet|" + Url, "Jet|" + Url }, Host.notifications);
        foreach (string a in "GazeEnter GazeExit GazeTrigger TransformStart InstallTime VideoFinished AutoClosed GazeTime TransformStop".Split(' '))
            Assert.Contains(a, Hits(cube));
    }

    [Fact]
    public void InstalledAppIsSkippedAndFailedLoadHidesTheCube()
    {
        Fresh("GVR Ad Scene", true);
        // An ad for an installed package is skipped without an impression or request, and more ads
        // are asked for instead.
        Host.installedPackages.Add("com.jet");
        var ad = Ad("installed", null, "com.jet");
        GameObject skipped = Cube("installed"), failed = Cube("none");
        Host.Run(0.5f);
        Assert.True(NativeAdRegistry.requests.Count > 2);
        Assert.True(ad.impressions == 0 && WWW.requested.Count == 0);
        Assert.False(Face(skipped, "Front").enabled);

        Assert.Contains(Animator.StringToHash("hideTrigger"), failed.GetComponent<Animator>().triggers);
        bool failEvent = false;
        failed.GetComponent<AdvrEventSystem>().OnAdFailed += () => failEvent = true;
        // This stands in for the hide animation's event; after one frame the failed cube's parent
        // is gone.
        failed.SendMessage("OnAdFailed", null); // the hide animation's event
        Host.Step();
        Assert.True(failEvent);
        Assert.False(failed.transform.parent);
    }

    [Fact]
    public void DemoCubeLoadsAtOnceAndAHeldGazeStartsIt()
    {
        Fresh("CubeDemoScene", true);
        var callbacks = Scene.Make<CallbackTest>("Callbacks");
        GameObject cube = Cube("unit", true);
        callbacks.myCube = cube.GetComponent<AdvrEventSystem>();
        Host.Step();
        Assert.True(Face(cube, "Top").enabled);
        Assert.Contains("Callback: Ad loaded", Host.log);
        // A demo cube is filled at once without a registry request.
        Assert.Empty(NativeAdRegistry.requests);

        cube.GetComponent<AdViewDetection>().OnGazeEnter();
        // A held gaze starts the video after more than 1.2 s but within about 2.25 s.
        Host.Run(1.2f);
        Assert.False(Playing(cube));
        Host.Step(0.05f);
        Host.Run(1f);
        Assert.True(Playing(cube));
        Assert.DoesNotContain("NullReferenceException: Object reference not set to an instance of an object.", Host.log);
        Assert.Equal("jar:file://" + Application.dataPath + "!/assets/default.mp4", cube.GetComponentInChildren<GvrVideoPlayerTexture>().videoURL);
    }

    [Fact]
    public void ExpandedGazeButtonComesBackToItsPlace()
    {
        Fresh("GVR Ad Scene", false);
        GazeButton b = Button(Scene.Object("Close"));
        b.expandOnGaze = true;
        Host.Step();
        b.OnGazeEnter();
        Host.Run(1f);
        // With expandOnGaze, a gaze moves the button to z = -0.15 within a second, and leaving it
        // brings the button back to z = 0.
        Assert.Equal(-0.15f, b.transform.position.z, 3);
        b.OnGazeExit();
        Host.Run(1f);
        Assert.Equal(0f, b.transform.position.z, 3);
    }

    [Fact]
    public void SkipIsUnrewardedAndWithoutAutoSendTheEndClosesIn5s()
    {
        Fresh("GVR Ad Scene", true);
        AdvrNotificationHelper.autoSend = false;
        Ad("unit");
        GameObject cube = Cube(), hud = Scene.Object("Hud");
        cube.GetComponentInParent<CubeSettings>().objectsToHide = new[] { hud };
        bool rewarded = false;
        cube.GetComponent<AdvrEventSystem>().OnRewardFinished += () => rewarded = true;
        Host.Run(0.5f);
        var view = cube.GetComponent<AdViewDetection>();
        view.OnGazeTrigger();
        // Objects listed in objectsToHide are hidden while the ad runs and shown again when it
        // closes.
        Assert.False(hud.activeSelf);
        Host.Run(1f);
        cube.GetComponent<CubeManager>().rightPanel.GetComponent<GazeButton>().OnGazeTrigger();
        Host.Step();
        // Closing before the end gives no reward and records a "Close" hit.
        Assert.True(hud.activeSelf && !rewarded);
        Assert.Contains("Close", Hits(cube));

        view.OnGazeTrigger();
        // Without autoSend, the rewarded close falls between 14.8 and 15.1 s after the trigger,
        // and no "AutoClosed" hit is sent.
        Host.Run(14.8f);
        Assert.True(Playing(cube));
        Host.Run(0.3f);
        Assert.True(rewarded);
        Assert.DoesNotContain("AutoClosed", Hits(cube));
    }
}
