// Stand-in for the Unity engine, not the engine: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with the members that the game's scripts and the example call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

        /// <summary>Destroys the object after t seconds of game time, at the end of that frame.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj) Engine.destroys.Add((obj, Time.time + t));
        }

        /// <summary>Copies the object with its children and its scripts' public fields; references to
        /// parts of the original point at the copy's parts. A component gives the copy's component.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone(source, map);
            // Only public instance fields are copied; Unity's Instantiate also copies private
            // fields marked SerializeField.
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    foreach (FieldInfo f in from.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                        f.SetValue(pair.Value, Remap(f.GetValue(from), map));
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (!Engine.building) Engine.Wake(copy);
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            copy.activeSelf = source.activeSelf;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                var made = (Component)Activator.CreateInstance(c.GetType(), true);
                made.go = copy;
                copy.components.Add(made);
                map[c] = made;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = Clone(child.gameObject, map);
                childCopy.transform.parent = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            if (!(value is Array array)) return value;
            var copy = (Array)array.Clone();
            for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { go = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;
        internal bool activeInHierarchy =>
            activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value && !Engine.building && !prefab) Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component
        {
            T c = Activator.CreateInstance<T>();
            c.go = this;
            components.Add(c);
            if (!Engine.building && !prefab) Engine.Wake(this);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// The name is matched exactly; Unity's Find also reads a name containing '/' as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
        /// <summary>
        /// A tag that is not defined gives null here, where Unity throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag);
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public string tag => go.tag;
        public T GetComponent<T>() => go.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Calls the method of that name, private ones too, after time seconds of game time.</summary>
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

        /// <summary>
        /// Writes to standard error, where Unity writes to its console log.
        /// </summary>
        public static void print(object message) => Console.Error.WriteLine(message);
    }

    /// <summary>Position, rotation and scale, relative to the parent, so that children move, are
    /// copied and are hidden with their object.</summary>
    public class Transform : Component
    {
        /// <summary>
        /// localPosition, localRotation and parent are internal fields here, so scripts can't set
        /// them; in Unity they are public properties.
        /// </summary>
        internal Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        internal Transform() { }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.Point(localPosition);
            set => localPosition = parent == null ? value : parent.InversePoint(value);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 right => rotation * new Vector3(1, 0, 0);
        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Translate(Vector3 translation) => position = position + rotation * translation;

        /// <summary>Keeps the world position and rotation, as the engine does by default.</summary>
        public void SetParent(Transform p)
        {
            Vector3 at = position;
            Quaternion turn = rotation;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            position = at;
            rotation = turn;
        }

        Vector3 Point(Vector3 p)
        {
            Vector3 q = localPosition + localRotation * Vector3.Scale(localScale, p);
            return parent == null ? q : parent.Point(q);
        }

        Vector3 InversePoint(Vector3 w)
        {
            Vector3 q = Quaternion.Inverse(localRotation) * ((parent == null ? w : parent.InversePoint(w)) - localPosition);
            return new Vector3(q.x / localScale.x, q.y / localScale.y, q.z / localScale.z);
        }
    }
}
