// Test helpers: a fresh world for a scene, and objects made as a scene holds them.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
    // Empties the world and the SDK stand-ins' host state and starts building `name`.
    public static void Fresh(string name)
    {
        Host.Reset(name);
        AdNetworks.AdNetwork.noFill = false;
        AdNetworks.AdNetwork.shown.Clear();
        Immersv.ImmersvSDK.Ads.IsAdReady = false;
        adInitialize.initializeOnce = true;
        GoogleMobileAds.Api.NativeAdRegistry.Reset();
        AirpushSDK.AirPushAdHelper.Reset();
    }

    public static T Make<T>(string name, Transform parent = null) where T : Component
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent);
        return go.AddComponent<T>();
    }

    public static GameObject Object(string name, bool active = true, string tag = "Untagged")
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.SetActive(active);
        return go;
    }

    // The main camera, with the music source that many scenes read.
    public static Camera MainCamera()
    {
        Camera camera = Make<Camera>("Main Camera");
        camera.tag = "MainCamera";
        camera.gameObject.AddComponent<AudioSource>();
        return camera;
    }
}
