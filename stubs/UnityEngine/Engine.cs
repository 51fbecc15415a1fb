// Stand-in for UnityEngine's engine services: Time, Application, SceneManager, Input, PlayerPrefs,
// Screen, Debug, Handheld, yield instructions and AsyncOperation. The host sets their state
// through Host.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Engine services keep plain static state that Host sets and advances: Time and Input each
    /// frame, scene loads through World.loadName, and logs, URLs and quits into Host lists.
    /// </summary>
    public class SerializeField : Attribute { }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // A scene loading over the following frames; the load takes effect when progress reaches 1.
    public class AsyncOperation : YieldInstruction
    {
        internal static List<AsyncOperation> running = new List<AsyncOperation>();
        internal string scene;
        public float progress;
        public bool isDone;

        internal static void Tick()
        {
            foreach (AsyncOperation op in running.ToArray())
            {
                // Each Tick adds a fixed quarter, so every load finishes on its fourth frame
                // whatever the scene, while Unity's progress follows the real load.
                op.progress = Mathf.Min(1f, op.progress + 0.25f);
                if (op.progress < 1f) continue;
                running.Remove(op);
                op.isDone = true;
                World.loadName = op.scene;
            }
        }
    }

    public static class Time
    {
        public static float time, deltaTime, realtimeSinceStartup, timeScale = 1f;
        public static int frameCount;

        internal static void Advance(float delta)
        {
            frameCount++;
            deltaTime = delta * timeScale;
            time += deltaTime;
            // This grows by the simulated delta, not by wall-clock time as in Unity.
            realtimeSinceStartup += delta;
        }
        internal static void Reset() { time = deltaTime = realtimeSinceStartup = 0f; timeScale = 1f; frameCount = 0; }
    }

    public enum RuntimePlatform { LinuxEditor, Android, IPhonePlayer }

    public static class Application
    {
        internal static List<string> scenes = new List<string>();
        public static RuntimePlatform platform = RuntimePlatform.LinuxEditor;
        public static int loadedLevel;
        public static string loadedLevelName = "";
        public static string bundleIdentifier = "com.example.jetfighter";
        public static string dataPath = AppContext.BaseDirectory.TrimEnd('/');

        // The build list of scene names, one a line, shipped beside the game's assembly.
        internal static void ReadBuildList()
        {
            string path = Path.Combine(AppContext.BaseDirectory, "BuildList.txt");
            scenes = new List<string>(File.ReadAllLines(path));
            scenes.RemoveAll(s => s.Trim() == "");
        }
        internal static int BuildIndex(string name) { return scenes.IndexOf(name); }

        public static void LoadLevel(string name) { World.loadName = name; }
        public static void LoadLevel(int index) { World.loadName = scenes[index]; }
        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation op = new AsyncOperation { scene = name };
            AsyncOperation.running.Add(op);
            return op;
        }
        public static void OpenURL(string url) { Host.urls.Add(url); }
        public static void Quit() { Host.quit = true; }

        public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);
        // The device's advertising id is set by the host; the answer comes on a later frame.
        public static bool RequestAdvertisingIdentifierAsync(AdvertisingIdentifierCallback callback)
        {
            // Returns true on every platform, including the editor, where Unity returns false and
            // never calls the callback.
            Host.Later(() => callback(Host.AdvertisingId, Host.AdvertisingId != "", Host.AdvertisingId != "" ? "" : "no advertising id"));
            return true;
        }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720, sleepTimeout;
    }

    public static class Handheld
    {
        public static void Vibrate() { Host.vibrations++; }
    }

    public static class Debug
    {
        public static void Log(object message) { Host.log.Add(message == null ? "Null" : message.ToString()); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept in memory only: Save writes nothing and Host.Reset clears every key,
        /// unlike Unity's stored prefs.
        /// </summary>
        internal static Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
        public static void Save() { }
    }

    public enum KeyCode { A, C, M, N, Escape }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    // Keys and buttons share one set of names: KeyCode.Escape is "escape", "g", "Fire1",
    // "joystick button 11". The host holds or presses them for the coming frames.
    public static class Input
    {
        internal static HashSet<string> held = new HashSet<string>(), pressed = new HashSet<string>();
        static HashSet<string> now = new HashSet<string>(), before = new HashSet<string>();
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 acceleration;
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];
        internal static string[] joysticks = new string[0];
        internal static bool mouseHeld;
        static bool mouseNow, mouseBefore;

        internal static void BeginFrame()
        {
            before = now;
            before.ExceptWith(pressed);
            now = new HashSet<string>(held);
            now.UnionWith(pressed);
            pressed.Clear();
            mouseBefore = mouseNow;
            mouseNow = mouseHeld;
        }
        internal static void Reset()
        {
            held.Clear(); pressed.Clear(); now.Clear(); before.Clear(); axes.Clear();
            acceleration = mousePosition = Vector3.zero; touches = new Touch[0]; joysticks = new string[0];
            mouseHeld = mouseNow = mouseBefore = false;
        }
        static string Name(KeyCode key) { return key.ToString().ToLowerInvariant(); }

        public static bool GetKey(string name) { return now.Contains(name); }
        public static bool GetKeyDown(string name) { return now.Contains(name) && !before.Contains(name); }
        public static bool GetKeyUp(string name) { return !now.Contains(name) && before.Contains(name); }
        public static bool GetKey(KeyCode key) { return GetKey(Name(key)); }
        public static bool GetKeyDown(KeyCode key) { return GetKeyDown(Name(key)); }
        public static bool GetButton(string name) { return GetKey(name); }
        public static bool GetButtonDown(string name) { return GetKeyDown(name); }
        public static bool GetButtonUp(string name) { return GetKeyUp(name); }
        public static bool anyKeyDown { get { foreach (string k in now) if (!before.Contains(k)) return true; return mouseNow && !mouseBefore; } }
        public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }
        /// <summary>
        /// Any nonzero value becomes 1 or -1, whereas Unity's raw joystick axes keep their
        /// fractional values.
        /// </summary>
        public static float GetAxisRaw(string name) { float v = GetAxis(name); return v > 0 ? 1f : v < 0 ? -1f : 0f; }
        public static string[] GetJoystickNames() { return (string[])joysticks.Clone(); }
        /// <summary>
        /// Only button 0 is modeled, so any other button always reads false.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && mouseNow; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseNow && !mouseBefore; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !mouseNow && mouseBefore; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string name) { Application.LoadLevel(name); }
        public static Scene GetActiveScene() { return new Scene { name = Application.loadedLevelName }; }
    }
}
