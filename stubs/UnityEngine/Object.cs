// Stand-in for UnityEngine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour
// and Transform, with Unity's lifecycle run by World (see Host for the host's side).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Models Unity's object types in memory: liveness goes through the bool conversion and ==, so
    /// a destroyed object equals null. GameObject handles the hierarchy and activation, and
    /// Transform handles the position, rotation and scale math. Waking, activation messages,
    /// Destroy, Instantiate, Invoke and coroutines are handed to World's shared static lists and
    /// run there.
    /// </summary>
    public class Object
    {
        public string name = "";
        internal bool destroyed;

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool aLive = a, bLive = b;
            if (!aLive || !bLive) return aLive == bLive;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && !this; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static void Destroy(Object o) { Destroy(o, 0f); }
        public static void Destroy(Object o, float t) { if (o) World.destroys.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o is Component ? ((Component)o).gameObject : o as GameObject;
            if (go) go.transform.root.gameObject.kept = true;
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return World.Clone(original, go => { go.transform.position = position; go.transform.rotation = rotation; });
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true, asset, kept;
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            World.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && !asset && active && (transform.parentField == null || transform.parentField.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == active) return;
            List<GameObject> tree = new List<GameObject>();
            World.Collect(this, tree);
            List<bool> before = tree.ConvertAll(g => g.activeInHierarchy);
            active = value;
            for (int i = 0; i < tree.Count; i++)
                if (tree[i].activeInHierarchy != before[i]) World.Activation(tree[i], !before[i]);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            c.name = name;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            World.Woken(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        public T GetComponentInChildren<T>()
        {
            List<GameObject> tree = new List<GameObject>();
            World.Collect(this, tree);
            foreach (GameObject g in tree)
                if (g == this || g.activeInHierarchy) { T c = g.GetComponent<T>(); if (c != null) return c; }
            return default(T);
        }
        public T GetComponentInParent<T>()
        {
            // Activity is not checked here, so a component on an inactive object or parent is
            // still returned. Unity's GetComponentInParent without includeInactive returns only
            // components on active GameObjects.
            for (Transform t = transform; t != null; t = t.parentField) { T c = t.gameObject.GetComponent<T>(); if (c != null) return c; }
            return default(T);
        }

        public void SendMessage(string method, object value)
        {
            if (!activeInHierarchy) return;
            // A message that no MonoBehaviour defines is skipped silently here, whereas Unity's
            // default RequireReceiver option logs an error.
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) World.Call(c, method, value, true);
        }

        public static GameObject Find(string name)
        {
            // Only the exact names of active objects match. A '/' in the name is not read as a
            // hierarchy path here, unlike Unity's GameObject.Find.
            foreach (GameObject g in World.objects.ToArray()) if (g.name == name && g.activeInHierarchy) return g;
            return null;
        }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            // Tags are not checked against a list of defined tags here. An undefined tag gives
            // null here and an empty array in FindGameObjectsWithTag, where Unity throws.
            foreach (GameObject g in World.objects.ToArray()) if (g.tag == tag && g.activeInHierarchy) return g;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return World.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true, awoken, pending, started;
        public bool enabled
        {
            get { return enabledField; }
            set
            {
                if (value == enabledField) return;
                enabledField = value;
                if (awoken && gameObject.activeInHierarchy) World.Call(this, value ? "OnEnable" : "OnDisable", null, false);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string method, float time) { InvokeRepeating(method, time, 0f); }
        public void InvokeRepeating(string method, float time, float repeatRate)
        {
            World.invokes.Add(new World.Invocation { owner = this, method = method, due = Time.time + time, repeat = repeatRate });
        }
        public void CancelInvoke(string method) { World.invokes.RemoveAll(i => i.owner == (object)this && i.method == method); }
        public bool IsInvoking(string method) { return World.invokes.Exists(i => i.owner == (object)this && i.method == method); }

        public Coroutine StartCoroutine(IEnumerator routine) { return World.Start(this, routine); }
        public Coroutine StartCoroutine(string method) { return World.Start(this, (IEnumerator)World.Run(this, method, null, false)); }
    }

    public class Transform : Component
    {
        internal Vector3 lp;
        internal Quaternion lr = Quaternion.identity;
        internal Vector3 ls = new Vector3(1, 1, 1);
        internal Transform parentField;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get { return parentField; } }
        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position; Quaternion rot = rotation;
            if (parentField != null) parentField.children.Remove(this);
            parentField = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays) { position = pos; rotation = rot; }
        }
        public Transform root { get { return parentField == null ? this : parentField.root; } }
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.Find(c => c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }
        public Transform FindChild(string path) { return Find(path); }

        public Vector3 localPosition { get { return lp; } set { lp = value; } }
        public Quaternion localRotation { get { return lr; } set { lr = value; } }
        public Vector3 localScale { get { return ls; } set { ls = value; } }
        public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { lr = Quaternion.Euler(value); } }
        public Vector3 lossyScale
        {
            get { return parentField == null ? ls : Vector3.Scale(parentField.lossyScale, ls); }
        }
        public Vector3 position
        {
            get { return parentField == null ? lp : parentField.TransformPoint(lp); }
            set { lp = parentField == null ? value : parentField.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parentField == null ? lr : parentField.rotation * lr; }
            set { lr = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, q = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(q.x / s.x, q.y / s.y, q.z / s.z);
        }

        public void Translate(Vector3 v) { position += rotation * v; }
        public void Rotate(Vector3 euler) { lr = lr * Quaternion.Euler(euler); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        public void Rotate(Vector3 axis, float angle) { lr = lr * Quaternion.AngleAxis(angle, axis); }
        public void LookAt(Transform target) { LookAt(target.position); }
        public void LookAt(Vector3 point)
        {
            Vector3 d = point - position;
            if (d.sqrMagnitude > 0) rotation = Quaternion.LookRotation(d);
        }
    }
}
