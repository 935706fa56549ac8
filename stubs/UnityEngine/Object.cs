// Stand-in for the Unity engine (UnityEngine): Object, GameObject, components and Transform.
// Not Unity: a plain replacement with only what the game's scripts and the start use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Keeps a flat registry of GameObjects, each holding a component list whose first entry is its
    /// Transform. A destroyed object compares equal to null. Instantiate deep-copies a hierarchy
    /// through a map from originals to copies.
    /// </summary>
    public class Object
    {
        static int ids;
        internal readonly int id = ++ids;
        internal bool destroyed, dying;
        string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !Dead(o); }
        public override bool Equals(object o) { return o is Object u ? this == u : o == null && Dead(this); }
        public override int GetHashCode() { return id; }
        public override string ToString() { return name; }

        // Deep copy of a GameObject with its children and components; references into the original point at the copy.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone((GameObject)original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>())
                for (System.Type t = c.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object v && map.TryGetValue(v, out Object to)) f.SetValue(c, to);
            copy.transform.localPosition = position;
            copy.transform.rotation = rotation;
            World.Wake(copy);
            return copy;
        }

        static GameObject Clone(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, active = src.active };
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.SetParent(parent);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (Component c in src.comps)
            {
                if (c is Transform) continue;
                var k = (Component)c.MemberwiseClone();
                k.gameObject = go;
                k.awoken = k.started = false;
                go.comps.Add(k);
                map[c] = k;
            }
            foreach (Transform child in src.transform.children) Clone(child.gameObject, go.transform, map);
            return go;
        }

        // Destroyed at the end of the frame; from then on the object compares equal to null.
        public static void Destroy(Object o)
        {
            if (!o) return;
            World.toDestroy.Add(o);
            if (o is GameObject g) foreach (var d in g.Tree()) d.dying = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return World.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps).OfType<T>().Where(c => c).ToArray();
        }

        public static void DontDestroyOnLoad(Object o) { ((GameObject)o).transform.root.gameObject.keep = true; }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true, keep;
        internal readonly List<Component> comps = new List<Component>();
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            comps.Add(transform);
            World.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        internal IEnumerable<GameObject> Tree() { return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree())); }

        public void SetActive(bool value)
        {
            active = value;
            if (value) World.Wake(this);
        }

        public T GetComponent<T>() { return comps.Where(c => !c.destroyed).OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            comps.Add(c);
            World.Wake(this);
            return c;
        }

        /// <summary>
        /// Matches the plain name only, with none of Unity's lookup by a path through '/'.
        /// </summary>
        public static GameObject Find(string name)
        {
            return World.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        /// <summary>
        /// An undefined tag gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return World.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var b in comps.OfType<MonoBehaviour>().ToList()) World.Call(b, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken, started;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        // As in Unity, a new parent keeps the world position.
        public Transform parent
        {
            get { return parentTransform; }
            set { Vector3 p = position; SetParent(value); position = p; }
        }

        internal void SetParent(Transform p)
        {
            if (!ReferenceEquals(parentTransform, null)) parentTransform.children.Remove(this);
            parentTransform = p;
            if (!ReferenceEquals(p, null)) p.children.Add(this);
        }

        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { Quaternion q = value.normalized; localRotation = parentTransform == null ? q : Quaternion.Inverse(parentTransform.rotation) * q; }
        }

        public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 l = localPosition + localRotation * Vector3.Scale(localScale, p);
            return parentTransform == null ? l : parentTransform.TransformPoint(l);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (parentTransform != null) p = parentTransform.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(localRotation) * (p - localPosition);
            return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
        }

        static float Div(float a, float b) { return b == 0 ? 0 : a / b; }
        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
        public void Translate(Vector3 translation) { position = position + rotation * translation; }
        public void Rotate(float x, float y, float z) { localRotation = (localRotation * Quaternion.Euler(x, y, z)).normalized; }
    }
}
