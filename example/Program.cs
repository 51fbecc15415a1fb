// The example host: it stands where Unity would for the game's first two scenes. It builds the
// Splash scene (the splash with its bar, and adInitialize, which sets up AdsManager) and the menu2
// scene (MainMenuController with its panels, bars and audio sources, the main camera with its
// music source) as those scenes hold them, and runs the frame loop. Each typed line is a key name
// (pressed for one frame) or the name of a public method of MainMenuController (its button is
// pressed; a volume button passes its bar). It runs a second of frames after each line and prints
// the scene loads, the URLs opened and what the menu shows. It ends on Application.Quit or at the
// end of input.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using AdNetworks;

static class Program
{
    static MainMenuController menu;
    static Image soundBar, musicBar;
    static int urlsShown;

    static void Main()
    {
        Host.Reset("Splash");
        Host.SceneBuilder = Build;
        Build("Splash");
        Run(5f);
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line == "") continue;
            Console.WriteLine("> " + line);
            MethodInfo button = typeof(MainMenuController).GetMethod(line);
            if (button != null && menu)
                button.Invoke(menu, button.GetParameters().Length == 0 ? null : new object[] { line.StartsWith("sound") ? soundBar : musicBar });
            else
                Host.Press(line.ToLowerInvariant());
            Run(1f);
            if (menu) Show();
        }
        if (Host.quit) Console.WriteLine("quit");
    }

    static void Run(float seconds)
    {
        for (float t = 0; t < seconds && !Host.quit; t += 0.05f) Host.Step(0.05f);
        for (; urlsShown < Host.urls.Count; urlsShown++) Console.WriteLine("url: " + Host.urls[urlsShown]);
    }

    static void Show()
    {
        string panels = "";
        foreach (GameObject panel in new[] { menu.Menu, menu.Setting, menu.quitdialog, menu.HelpScreen })
            if (panel.activeSelf) panels += " " + panel.name;
        Console.WriteLine("  panels:" + panels);
        Console.WriteLine("  bars: sound " + soundBar.fillAmount.ToString("0.000") + ", music " + musicBar.fillAmount.ToString("0.000"));
        Console.WriteLine("  saved: sound " + PlayerPrefs.GetFloat("sound").ToString("0.000") + ", music " + PlayerPrefs.GetFloat("music").ToString("0.000"));
        string ads = "";
        foreach (FieldInfo f in typeof(AdsManager).GetFields())
        {
            AdNetwork ad = f.GetValue(AdsManager.Instance) as AdNetwork;
            if (ad != null && ad.showing) ads += " " + ad.name;
        }
        Console.WriteLine("  ads showing:" + (ads == "" ? " none" : ads));
    }

    static T Make<T>(string name, Transform parent) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        return go.AddComponent<T>();
    }

    static GameObject Panel(string name, Transform parent, bool active)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    static void Build(string scene)
    {
        Console.WriteLine("scene: " + scene);
        menu = null;
        if (scene == "Splash")
        {
            Splash splash = new GameObject("Splash").AddComponent<Splash>();
            splash.bar = new GameObject("Bar").transform;
            splash.bar.localScale = new Vector3(0f, 1f, 1f);
            adInitialize ads = new GameObject("adInitialize").AddComponent<adInitialize>();
            foreach (string id in new[] { "BannerId", "InterstitialId", "unityid", "heyzappid", "admobRewardedVideo" })
                typeof(adInitialize).GetField(id, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ads, id + "-example");
            ads.smallNativeID = "small-native-example";
            ads.mediumNativeID = "medium-native-example";
            ads.largeNativeID = "large-native-example";
        }
        else if (scene == "menu2")
        {
            GameObject camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            camera.AddComponent<AudioSource>();
            camera.AddComponent<MusicController>();
            Transform canvas = new GameObject("Canvas").transform;
            menu = Make<MainMenuController>("MainMenuController", canvas);
            menu.Menu = Panel("Menu", canvas, true);
            menu.Setting = Panel("Settings", canvas, false);
            menu.quitdialog = Panel("QuitDialog", canvas, false);
            menu.HelpScreen = Panel("Help", canvas, false);
            soundBar = menu.soundBar = Make<Image>("SoundBar", menu.Setting.transform);
            musicBar = menu.musicBar = Make<Image>("MusicBar", menu.Setting.transform);
            menu.Soundaudio = new[] { Make<AudioSource>("ButtonSounds", canvas) };
            menu.click = new AudioClip { name = "click" };
        }
    }
}
