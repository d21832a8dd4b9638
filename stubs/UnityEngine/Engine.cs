// Stand-in for the Unity engine's own loop, not the engine: the host (the example, the tests)
// registers the scenes that it lays out in code, loads one and runs frames at a fixed game-time step.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Seconds of game time in a frame, at timeScale 1.</summary>
        public const float Step = 0.02f;
        /// <summary>Set by Application.Quit.</summary>
        public static bool quit;
        internal static bool building;
        internal static string pending;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour script, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
        internal static readonly Dictionary<int, string> names = new Dictionary<int, string>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static List<BoxCollider2D> boxes = new List<BoxCollider2D>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> overlaps = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        /// <summary>Registers a scene under its name and build index; build lays out its objects.</summary>
        public static void AddScene(string name, int buildIndex, Action build)
        {
            scenes[name] = build;
            names[buildIndex] = name;
        }

        /// <summary>Starts the game on a scene, with game time at zero and running.</summary>
        public static void Boot(string scene)
        {
            Time.time = 0;
            Time.timeScale = 1;
            quit = false;
            Load(scene);
        }

        /// <summary>Keeps an object that the layout made out of the scene, as a prefab to copy.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.prefab = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        /// <summary>One frame: Starts due, physics (rigidbodies, triggers) and FixedUpdate while time runs,
        /// the Invokes that are due, Update, the destroys that are due, then a pending scene load.</summary>
        public static void Frame()
        {
            boxes = objects.SelectMany(g => g.components.OfType<BoxCollider2D>()).ToList();
            Time.deltaTime = Step * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            if (Time.deltaTime > 0)
            {
                StartPending();
                foreach (Rigidbody2D body in Live().SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList())
                    if (body.simulated) body.transform.position = body.transform.position + (Vector3)(body.velocity * Time.deltaTime);
                Triggers();
                Send("FixedUpdate");
            }
            var due = invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToList();
            invokes.RemoveAll(i => i.time <= Time.time);
            foreach (var i in due.Where(i => !i.script.destroyed))
                if (!Call(i.script, i.method)) Console.Error.WriteLine($"Trying to Invoke method: {i.script.GetType().Name}.{i.method} couldn't be called.");
            StartPending();
            Send("Update");
            var gone = destroys.Where(d => d.time <= Time.time).ToList();
            destroys.RemoveAll(d => d.time <= Time.time);
            foreach (var d in gone) DestroyNow(d.obj);
            if (pending != null) Load(pending);
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(g => g.activeInHierarchy).ToList();

        /// <summary>The enabled boxes of active objects, among those that the physics world held at the
        /// start of the frame: a box made during a frame joins at the next, as in the engine.</summary>
        internal static IEnumerable<BoxCollider2D> Colliders() => boxes.Where(c => c.enabled && !c.destroyed && c.gameObject.activeInHierarchy);

        /// <summary>Awake for the scripts of an active object and its children that are not yet awake.</summary>
        internal static void Wake(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (MonoBehaviour s in go.components.OfType<MonoBehaviour>().ToList())
                if (!s.awoken)
                {
                    s.awoken = true;
                    Call(s, "Awake");
                }
            foreach (Transform child in go.transform.children.ToList()) Wake(child.gameObject);
        }

        static void Load(string scene)
        {
            pending = null;
            Time.timeSinceLevelLoad = 0;
            if (!scenes.TryGetValue(scene, out Action build))
            {
                Console.Error.WriteLine($"Scene '{scene}' couldn't be loaded: it is not registered.");
                return;
            }
            foreach (GameObject g in objects.ToList()) DestroyNow(g);
            invokes.Clear();
            destroys.Clear();
            overlaps.Clear();
            building = true;
            try { build(); }
            finally { building = false; }
            foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList()) Wake(g);
        }

        static void StartPending()
        {
            foreach (MonoBehaviour s in Scripts())
                if (s.awoken && !s.started && s.enabled && !s.destroyed && s.gameObject.activeInHierarchy)
                {
                    s.started = true;
                    Call(s, "Start");
                }
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour s in Scripts())
                if (s.started && s.enabled && !s.destroyed && s.gameObject.activeInHierarchy) Call(s, message);
        }

        static List<MonoBehaviour> Scripts() => objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        /// <summary>OnTriggerEnter2D to the scripts of both objects when two boxes of different bodies
        /// begin to overlap, OnTriggerExit2D when they part.</summary>
        static void Triggers()
        {
            var boxes = Colliders().ToList();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if (Root(boxes[i]) != Root(boxes[j]) && boxes[i].Overlaps(boxes[j])) now.Add((boxes[i], boxes[j]));
            var before = overlaps;
            overlaps = now;
            foreach (var (a, b) in now.Where(p => !before.Contains(p)))
            {
                Tell(a, "OnTriggerEnter2D", b);
                Tell(b, "OnTriggerEnter2D", a);
            }
            foreach (var (a, b) in before.Where(p => !now.Contains(p)))
            {
                Tell(a, "OnTriggerExit2D", b);
                Tell(b, "OnTriggerExit2D", a);
            }
        }

        static Transform Root(Component c)
        {
            Transform t = c.transform;
            while (t.parent != null) t = t.parent;
            return t;
        }

        static void Tell(Collider2D to, string message, Collider2D other)
        {
            if (to.destroyed) return;
            foreach (MonoBehaviour s in to.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(s, message, other);
        }

        /// <summary>The scripts destroy only GameObjects, which take their components and children.</summary>
        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            o.destroyed = true;
            var g = (GameObject)o;
            foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
            foreach (Component part in g.components) part.destroyed = true;
            g.transform.parent?.children.Remove(g.transform);
            objects.Remove(g);
        }

        /// <summary>Calls a script's method by name, private ones too; an exception is printed and the
        /// loop goes on, as in the engine. False when the script has no such method.</summary>
        static bool Call(MonoBehaviour s, string method, params object[] args)
        {
            var key = (s.GetType(), method, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo m))
                for (Type t = s.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    methods[key] = m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                        null, args.Select(a => a.GetType()).ToArray(), null);
            if (m == null) return false;
            try { m.Invoke(s, args); }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine($"{e.InnerException.GetType().Name}: {e.InnerException.Message} ({s.GetType().Name}.{method})");
            }
            return true;
        }
    }
}
