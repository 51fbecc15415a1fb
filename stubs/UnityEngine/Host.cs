// The host's side of the Unity stand-in: what Unity itself would do around the scripts.
// Reset() empties the world and starts building a scene: objects made before the next Step wake
// up at that Step, as a loaded scene does. Step(delta) runs one frame. Input, platform and screen
// are set here for the coming frames, and what the scripts caused (scene loads, URLs opened,
// quit, vibrations, clips played, log lines) is recorded here. SceneBuilder builds the objects of
// each scene that a script loads; a UI button press is the host calling the method it names.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        public static Action<string> SceneBuilder;
        public static List<string> loads = new List<string>(), urls = new List<string>(), log = new List<string>();
        public static List<AudioClip> clips = new List<AudioClip>();
        public static List<string> notifications = new List<string>();
        public static List<string> installedPackages = new List<string>();
        public static int vibrations, sdkInt = 26;
        public static bool quit;
        public static string AdvertisingId = "";
        internal static HashSet<string> guiClicks = new HashSet<string>();
        static List<Action> later = new List<Action>();

        // Empties the world, PlayerPrefs, input and records, and starts building scene `scene`.
        public static void Reset(string scene)
        {
            foreach (GameObject g in World.objects.ToArray())
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
            }
            World.Reset();
            Time.Reset();
            Input.Reset();
            PlayerPrefs.DeleteAll();
            AsyncOperation.running.Clear();
            later.Clear(); guiClicks.Clear();
            loads.Clear(); urls.Clear(); log.Clear(); clips.Clear(); notifications.Clear(); installedPackages.Clear();
            vibrations = 0; sdkInt = 26; quit = false; AdvertisingId = "";
            SceneBuilder = null;
            Application.platform = RuntimePlatform.LinuxEditor;
            Screen.width = 1280; Screen.height = 720;
            if (Application.scenes.Count == 0) Application.ReadBuildList();
            Application.loadedLevelName = scene;
            Application.loadedLevel = Application.BuildIndex(scene);
            Random.InitState(1);
        }

        // Objects made after this wake up at the next Step, with the fields the host set.
        public static void Building() { World.building = true; }

        // Runs one frame of `delta` seconds (scaled by Time.timeScale).
        public static void Step(float delta = 1f / 60f)
        {
            if (World.building) World.Flush();
            Action[] due = later.ToArray();
            later.Clear();
            // As in Unity, an exception in a callback is logged and the frame goes on.
            foreach (Action a in due)
                try { a(); }
                catch (Exception e) { log.Add(e.GetType().Name + ": " + e.Message); }
            World.Step(delta);
            guiClicks.Clear();
        }

        // Runs frames of `delta` for `seconds` of unscaled time.
        public static void Run(float seconds, float delta = 0.05f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += delta) Step(delta);
        }

        // Runs an action at the start of the next frame: how the stand-ins deliver callbacks.
        public static void Later(Action action) { later.Add(action); }

        // Makes a prefab: an asset outside every scene, which Instantiate copies into the scene.
        public static GameObject Prefab(GameObject go)
        {
            List<GameObject> tree = new List<GameObject>();
            World.Collect(go, tree);
            foreach (GameObject g in tree)
            {
                g.asset = true;
                World.objects.Remove(g);
                World.pending.RemoveAll(b => b.gameObject == g);
            }
            return go;
        }

        // A key or button held for the coming frame only ("escape", "g", "Fire1", "joystick button 1").
        public static void Press(params string[] names) { Input.pressed.UnionWith(names); }
        public static void Hold(string name, bool down) { if (down) Input.held.Add(name); else Input.held.Remove(name); }
        public static void Axis(string name, float value) { Input.axes[name] = value; }
        public static void Mouse(bool down, Vector3 position) { Input.mouseHeld = down; Input.mousePosition = position; }
        public static void Joysticks(params string[] names) { Input.joysticks = names; }
        // GUI.Button with this label answers true in the coming frame.
        public static void ClickGUI(string label) { guiClicks.Add(label); }

        // A collision between two objects: each gets OnCollisionEnter with the other.
        public static void Collide(GameObject a, GameObject b, Vector3 point)
        {
            a.SendMessage("OnCollisionEnter", new Collision(b, point));
            b.SendMessage("OnCollisionEnter", new Collision(a, point));
        }
    }
}
