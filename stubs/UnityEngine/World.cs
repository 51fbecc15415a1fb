// Stand-in for the Unity player loop: the scene's objects, Awake/OnEnable/Start/Update/LateUpdate/
// OnGUI/OnDisable/OnDestroy called by reflection in Unity's order, Invoke, coroutines, Destroy,
// Instantiate and scene loads. Host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs Unity's frame loop by reflection over static lists of objects, pending wakes, timed
    /// destroys, invokes and coroutines. Flush wakes what was built, and Step calls Start,
    /// FixedUpdate, Update, due invokes, ready coroutines, LateUpdate and OnGUI, then applies
    /// destroys and any scene load at frame end. Coroutines are stacks of enumerators, so a yielded
    /// enumerator runs nested inside its caller. Clone copies a hierarchy field by field and points
    /// references at the copies.
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal float until;
        internal int frame;
        internal bool done;
    }

    internal static class World
    {
        internal class Invocation { public MonoBehaviour owner; public string method; public float due, repeat; }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Behaviour> pending = new List<Behaviour>();
        internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        internal static List<Invocation> invokes = new List<Invocation>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static bool building = true;
        internal static string loadName;
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        internal static void Reset()
        {
            objects.Clear(); pending.Clear(); destroys.Clear(); invokes.Clear(); coroutines.Clear();
            building = true; loadName = null;
        }

        static MethodInfo Find(Type type, string name, bool withArg)
        {
            string key = type.FullName + "." + name + withArg;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && (m.GetParameters().Length == 0 || withArg && m.GetParameters().Length == 1)) { found = m; break; }
            methods[key] = found;
            return found;
        }

        // Calls a message on a component if it has it; a returned IEnumerator runs as a coroutine.
        internal static void Call(Component c, string name, object arg, bool withArg)
        {
            object r = Run(c, name, arg, withArg);
            if (r is IEnumerator) Start((MonoBehaviour)c, (IEnumerator)r);
        }

        internal static object Run(Component c, string name, object arg, bool withArg)
        {
            MethodInfo m = Find(c.GetType(), name, withArg);
            if (m == null) return null;
            // An exception thrown by a message is rethrown with its original stack and leaves
            // Step, so the rest of the frame does not run. Unity logs such an exception and goes
            // on with the other scripts.
            try { return m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { arg }); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        internal static void Collect(GameObject g, List<GameObject> into)
        {
            into.Add(g);
            foreach (Transform t in g.transform.children.ToArray()) Collect(t.gameObject, into);
        }

        internal static void Woken(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b == null || c.gameObject.asset) return;
            if (building) { b.pending = true; pending.Add(b); }
            else if (c.gameObject.activeInHierarchy) Wake(b);
        }

        static void Wake(Behaviour b)
        {
            if (!b.awoken) { b.awoken = true; Call(b, "Awake", null, false); }
            if (b.enabledField && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable", null, false);
        }

        internal static void Activation(GameObject g, bool on)
        {
            foreach (Component c in g.components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b == null || b.pending || c.destroyed) continue;
                if (on) Wake(b);
                else if (b.awoken && b.enabledField) Call(b, "OnDisable", null, false);
            }
            if (!on) coroutines.RemoveAll(r => r.owner.gameObject == g);
        }

        internal static void Flush()
        {
            building = false;
            while (pending.Count > 0)
            {
                Behaviour[] list = pending.ToArray();
                pending.Clear();
                foreach (Behaviour b in list) b.pending = false;
                foreach (Behaviour b in list) if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) Wake(b);
            }
        }

        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject g in objects.ToArray())
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
            return list;
        }

        static bool Runs(MonoBehaviour b) { return !b.destroyed && b.awoken && b.enabledField && b.gameObject.activeInHierarchy; }

        static void Each(List<MonoBehaviour> list, string name)
        {
            foreach (MonoBehaviour b in list) if (Runs(b) && b.started) Call(b, name, null, false);
        }

        internal static void Step(float delta)
        {
            Time.Advance(delta);
            Input.BeginFrame();
            List<MonoBehaviour> live = Live();
            foreach (MonoBehaviour b in live)
                if (Runs(b) && !b.started) { b.started = true; Call(b, "Start", null, false); }
            // FixedUpdate runs exactly once per Step here, while Unity runs it on a fixed
            // timestep, zero or more times per frame.
            Each(live, "FixedUpdate");
            Each(live, "Update");
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (i.due > Time.time || !invokes.Contains(i)) continue;
                if (i.repeat > 0) i.due += i.repeat; else invokes.Remove(i);
                Call(i.owner, i.method, null, false);
            }
            foreach (Coroutine c in coroutines.ToArray())
                if (coroutines.Contains(c) && Ready(c)) Advance(c);
            Each(live, "LateUpdate");
            // OnGUI is called once per frame here, while Unity calls it once per GUI event,
            // usually several times a frame.
            Each(live, "OnGUI");
            AsyncOperation.Tick();
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            foreach (KeyValuePair<Object, float> d in destroys.ToArray())
                if (d.Value <= Time.time) { destroys.Remove(d); Kill(d.Key); }
            if (loadName != null) Load();
        }

        static void Kill(Object o)
        {
            if (!o) return;
            GameObject g = o as GameObject;
            if (g == null)
            {
                Component c = (Component)o;
                Behaviour b = c as Behaviour;
                if (b != null && b.awoken && b.enabledField && c.gameObject.activeInHierarchy) Call(b, "OnDisable", null, false);
                if (b != null && b.awoken) Call(b, "OnDestroy", null, false);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                invokes.RemoveAll(i => i.owner == (object)c);
                coroutines.RemoveAll(r => r.owner == (object)c);
                return;
            }
            List<GameObject> tree = new List<GameObject>();
            Collect(g, tree);
            foreach (GameObject t in tree)
                foreach (Component c in t.components.ToArray())
                {
                    Behaviour b = c as Behaviour;
                    if (b != null && b.awoken && b.enabledField && t.activeInHierarchy) Call(b, "OnDisable", null, false);
                }
            foreach (GameObject t in tree)
            {
                foreach (Component c in t.components.ToArray())
                {
                    Behaviour b = c as Behaviour;
                    if (b != null && b.awoken) Call(b, "OnDestroy", null, false);
                    c.destroyed = true;
                }
                t.destroyed = true;
                objects.Remove(t);
                pending.RemoveAll(b => b.gameObject == t);
                invokes.RemoveAll(i => i.owner.gameObject == t);
                coroutines.RemoveAll(r => r.owner.gameObject == t);
            }
            if (g.transform.parentField != null) g.transform.parentField.children.Remove(g.transform);
        }

        static void Load()
        {
            string name = loadName;
            loadName = null;
            foreach (GameObject g in objects.ToArray())
                if (g.transform.parentField == null && !g.kept) Kill(g);
            Application.loadedLevelName = name;
            Application.loadedLevel = Application.BuildIndex(name);
            Host.loads.Add(name);
            building = true;
            if (Host.SceneBuilder != null) Host.SceneBuilder(name);
            Flush();
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner };
            if (routine == null) { c.done = true; return c; }
            c.stack.Push(routine);
            Advance(c);
            if (!c.done) coroutines.Add(c);
            return c;
        }

        static bool Ready(Coroutine c)
        {
            if (c.owner.destroyed) { coroutines.Remove(c); return false; }
            object w = c.wait;
            if (w is WaitForSeconds) return Time.time >= c.until;
            if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
            if (w is WWW) return ((WWW)w).isDone;
            if (w is Coroutine) return ((Coroutine)w).done;
            return Time.frameCount > c.frame;
        }

        static void Advance(Coroutine c)
        {
            while (c.stack.Count > 0)
            {
                IEnumerator top = c.stack.Peek();
                if (!top.MoveNext()) { c.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
                c.wait = y;
                c.frame = Time.frameCount;
                if (y is WaitForSeconds) c.until = Time.time + ((WaitForSeconds)y).seconds;
                return;
            }
            c.done = true;
            coroutines.Remove(c);
        }

        // Instantiate: copies the hierarchy, every component's fields, and points references
        // inside the copied hierarchy at the copies.
        internal static Object Clone(Object original, Action<GameObject> place)
        {
            GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
            Dictionary<object, object> map = new Dictionary<object, object>();
                GameObject copy = Copy(source, null, map);
            foreach (object o in map.Values)
                if (o is Component) Remap((Component)o, map);
            if (place != null) place(copy);
            List<GameObject> tree = new List<GameObject>();
            Collect(copy, tree);
            foreach (GameObject g in tree)
                foreach (Component c in g.components.ToArray()) Woken(c);
            return original is Component ? (Object)map[original] : copy;
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            GameObject g = new GameObject(source.name + (parent == null ? "(Clone)" : ""));
            map[source] = g;
            g.tag = source.tag;
            g.active = source.active;
            g.transform.lp = source.transform.lp; g.transform.lr = source.transform.lr; g.transform.ls = source.transform.ls;
            map[source.transform] = g.transform;
            if (parent != null) { g.transform.parentField = parent; parent.children.Add(g.transform); }
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                // Every instance field below Component is copied shallowly, including private and
                // non-serialized ones, and a List or other collection stays shared with the
                // original. Unity's Instantiate copies only serialized fields and gives the copy
                // its own lists.
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (t != typeof(Behaviour) || f.Name == "enabledField")
                        {
                            object v = f.GetValue(c);
                            f.SetValue(n, v is Material ? ((Material)v).Copy() : v);
                        }
                g.Attach(n);
                map[c] = n;
            }
            foreach (Transform child in source.transform.children) Copy(child.gameObject, g.transform, map);
            return g;
        }

        static void Remap(Component c, Dictionary<object, object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c), n;
                    if (v != null && !(v is Transform && f.Name == "parentField") && map.TryGetValue(v, out n)) f.SetValue(c, n);
                    else if (v is Object[])
                    {
                        Array a = (Array)((Array)v).Clone();
                        for (int i = 0; i < a.Length; i++) { object e = a.GetValue(i); if (e != null && map.TryGetValue(e, out n)) a.SetValue(n, i); }
                        f.SetValue(c, a);
                    }
                }
        }
    }
}
