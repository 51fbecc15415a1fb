// Stand-in for the UnityEngine components and assets that the scripts touch: Camera, audio,
// Animator, Animation, ParticleSystem, renderers and materials, physics, GUI, textures,
// Resources, WWW and the Android bridge. Each keeps the state its calls change; nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Engine components answer from their own fields and from the World and Host lists: the main
    /// camera and ray hits come from scanning World.objects, and sounds, notifications and GUI
    /// clicks pass through Host.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (GameObject g in World.objects.ToArray())
                    if (g.tag == "MainCamera" && g.activeInHierarchy)
                    {
                        Camera c = g.GetComponent<Camera>();
                        if (c != null && c.enabled) return c;
                    }
                return null;
            }
        }
    }

    public class AudioClip : Object
    {
        public float length = 1f;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f, pitch = 1f;
        public AudioClip clip;
        public bool mute, loop;
        float startedAt = -1f;

        public void Play()
        {
            startedAt = Time.time;
            Host.clips.Add(clip);
        }
        public bool isPlaying
        {
            get { return startedAt >= 0 && (loop || clip != null && Time.time < startedAt + clip.length); }
        }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { PlayClipAtPoint(clip, position, 1f); }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { Host.clips.Add(clip); }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) { return state == name; }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, object> values = new Dictionary<string, object>();
        public List<int> triggers = new List<int>();

        /// <summary>
        /// Unity's hash of a name is the same in every run, but string.GetHashCode on .NET Core is
        /// randomized per process, so these ids differ between runs.
        /// </summary>
        public static int StringToHash(string name) { return name.GetHashCode(); }
        public void SetBool(string name, bool value) { values[name] = value; }
        public bool GetBool(string name) { object v; return values.TryGetValue(name, out v) && (bool)v; }
        public void SetInteger(string name, int value) { values[name] = value; }
        public int GetInteger(string name) { object v; return values.TryGetValue(name, out v) ? (int)v : 0; }
        public void SetTrigger(int id) { triggers.Add(id); }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { state = "Idle" }; }
    }

    public class AnimationState
    {
        public float speed = 1f, normalizedTime;
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState();
                return s;
            }
        }
        /// <summary>
        /// Both overloads return true without playing anything, while Unity's Play returns false
        /// when there is no clip to play.
        /// </summary>
        public bool Play() { return true; }
        public bool Play(string name) { return true; }
    }

    public class ParticleSystem : Component
    {
        public struct Particle
        {
            public Vector3 velocity;
        }

        public float startSize = 1f;
        public bool isPlaying;
        public Particle[] particles = new Particle[0];
        public int particleCount { get { return particles.Length; } }

        public int GetParticles(Particle[] into)
        {
            int n = Math.Min(into.Length, particles.Length);
            Array.Copy(particles, into, n);
            return n;
        }
        public void SetParticles(Particle[] from, int size)
        {
            particles = new Particle[size];
            Array.Copy(from, particles, size);
        }
        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
    }

    public class Texture : Object
    {
        public int width, height;
    }
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }
    public class Sprite : Object { }

    public class Material
    {
        public Color color = Color.white;
        public Texture mainTexture;
        internal Material Copy() { return (Material)MemberwiseClone(); }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        /// <summary>
        /// A plain field, so renderers given one Material object share it, whereas Unity's
        /// renderer.material gives each renderer its own copy.
        /// </summary>
        public Material material = new Material();
    }
    public class MeshRenderer : Renderer { }

    public class Rigidbody : Component
    {
        public float drag;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }
    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
        public ContactPoint[] contacts;
        public Collision(GameObject other, Vector3 point)
        {
            gameObject = other;
            collider = other.GetComponent<Collider>();
            contacts = new[] { new ContactPoint { point = point } };
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public static class Physics
    {
        // The nearest enabled BoxCollider on an active object that the ray passes through.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            hit = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = float.MaxValue;
            // Only BoxColliders count, tested as world-aligned boxes with the object's rotation
            // ignored. A ray that starts inside a box hits it at distance 0, while Unity skips
            // colliders that contain the origin.
            foreach (GameObject g in World.objects.ToArray())
            {
                BoxCollider box = g.GetComponent<BoxCollider>();
                if (box == null || !box.enabled || !g.activeInHierarchy) continue;
                Vector3 c = g.transform.TransformPoint(box.center), s = Vector3.Scale(g.transform.lossyScale, box.size) * 0.5f;
                float near = 0f, far = float.MaxValue;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    float o = i == 0 ? origin.x : i == 1 ? origin.y : origin.z, v = i == 0 ? d.x : i == 1 ? d.y : d.z;
                    float lo = (i == 0 ? c.x : i == 1 ? c.y : c.z) - Math.Abs(i == 0 ? s.x : i == 1 ? s.y : s.z);
                    float hi = (i == 0 ? c.x : i == 1 ? c.y : c.z) + Math.Abs(i == 0 ? s.x : i == 1 ? s.y : s.z);
                    if (Math.Abs(v) < 1e-6f) { miss = o < lo || o > hi; continue; }
                    float t1 = (lo - o) / v, t2 = (hi - o) / v;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                    miss = near > far;
                }
                if (!miss && near < best) { best = near; hit = new RaycastHit { collider = box, point = origin + d * near }; }
            }
            return hit.collider != null;
        }
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }

    public static class GUI
    {
        /// <summary>
        /// The position is ignored and nothing is drawn; the result is true only for labels passed
        /// to Host.ClickGUI.
        /// </summary>
        public static bool Button(Rect position, string text) { return Host.guiClicks.Contains(text); }
    }

    public static class Resources
    {
        // A file of that name under the Resources folder shipped beside the game, else null.
        public static Object Load(string path)
        {
            // Any file type loads as a blank 1 by 1 Texture2D, not as an asset of its own type as
            // in Unity.
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (!Directory.Exists(dir)) return null;
            foreach (string file in Directory.GetFiles(dir, path + ".*"))
                return new Texture2D(1, 1) { name = Path.GetFileNameWithoutExtension(file) };
            return null;
        }
    }

    // A real HTTP GET, done in the background; a yield on it waits until it is done. Nothing reads
    // the answer.
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        public static List<string> requested = new List<string>();
        Task task;

        public WWW(string url)
        {
            requested.Add(url);
            task = Task.Run(async () =>
            {
                try { await client.GetStringAsync(url); }
                catch (Exception) { }
            });
        }
        public bool isDone { get { return task.IsCompleted; } }
        public static string EscapeURL(string s) { return Uri.EscapeDataString(s).Replace("%20", "+"); }
    }

    // The Android bridge: the device is not rebuilt. It answers isPackageInstalled from
    // Host.installedPackages, records SendNotification and reads SDK_INT from Host.sdkInt.
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }
        public T Call<T>(string method, params object[] args)
        {
            if (method == "isPackageInstalled") return (T)(object)Host.installedPackages.Contains((string)args[0]);
            return default(T);
        }
        public void Call(string method, params object[] args)
        {
            if (method == "SendNotification") Host.notifications.Add(string.Join("|", Array.ConvertAll(args, a => "" + a)));
        }
        public T GetStatic<T>(string field)
        {
            if (field == "SDK_INT") return (T)(object)Host.sdkInt;
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(field);
            return default(T);
        }
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
