// Stands in for the Unity engine's player loop: scenes, the frame order, coroutines, Invoke,
// Destroy, Instantiate, messages and a plain 2D physics step. A host program drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Pending
        {
            internal double at;
            internal Object target;
            internal MonoBehaviour owner;
            internal string method;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Component> components = new List<Component>();
        static readonly List<Component> toAwake = new List<Component>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        static readonly List<Pending> destroys = new List<Pending>();
        static readonly HashSet<long> contacts = new HashSet<long>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<string> sceneOrder = new List<string>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool loading;
        internal static string pendingScene;

        public static string scene { get; private set; }
        public static bool quit { get; internal set; }
        public static int loads { get; private set; }

        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
            if (!sceneOrder.Contains(name)) sceneOrder.Add(name);
        }

        // Loads a scene at once, as the first scene of a run is loaded.
        public static void LoadScene(string name)
        {
            pendingScene = name;
            ApplyLoad();
        }

        // Makes an object kept out of the scene: no callbacks, not found, brought in by Instantiate.
        public static GameObject Prefab(string name) { return new GameObject(name) { prefab = true }; }

        // Forgets every object, scene load, timer and saved value, as a new run of the game.
        public static void Reset(string prefsFile = null)
        {
            foreach (GameObject go in objects.ToArray()) Kill(go);
            objects.Clear(); components.Clear(); toAwake.Clear(); routines.Clear();
            invokes.Clear(); destroys.Clear(); contacts.Clear();
            pendingScene = null; scene = null; quit = false;
            Time.Reset();
            Input.Reset();
            PlayerPrefs.Open(prefsFile);
        }

        public static void Frame(float dt = 0.02f)
        {
            FlushAwake();
            Time.Advance(dt);
            for (int i = 0; i < components.Count; i++)
                if (components[i] is MonoBehaviour b && !b.started && b.awoken && b.enabled && Live(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            // One FixedUpdate and one physics step run per frame, using this frame's delta time.
            // Unity instead runs as many fixed steps as the accumulated time calls for, which can
            // be zero or several in a frame.
            Each("FixedUpdate");
            Physics2D(Time.deltaTime);
            Each("Update");
            foreach (Coroutine c in routines.ToArray())
                if (!c.done && Time.frameCount > c.frame && Time.timeAsDouble + 1e-6 >= c.at) Step(c);
            routines.RemoveAll(c => c.done);
            foreach (Pending p in invokes.ToArray())
                if (Time.timeAsDouble + 1e-6 >= p.at)
                {
                    invokes.Remove(p);
                    if (!p.owner.destroyed) Call(p.owner, p.method);
                }
            Each("LateUpdate");
            foreach (Pending p in destroys.ToArray())
                if (Time.timeAsDouble + 1e-6 >= p.at)
                {
                    destroys.Remove(p);
                    Kill(p.target);
                }
            if (pendingScene != null) ApplyLoad();
            Input.EndFrame();
        }

        internal static bool Live(Component c) { return !c.destroyed && c.gameObject.live && c.gameObject.activeInHierarchy; }

        internal static IEnumerable<T> Live<T>() where T : Object
        {
            return components.Where(c => c is T && Live(c)).Cast<T>().ToList();
        }

        static void Each(string name)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour b && b.started && b.enabled && Live(b)) Call(b, name);
        }

        static void ApplyLoad()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in objects.ToArray())
                if (!go.transform.root.gameObject.keep) Kill(go);
            contacts.Clear();
            scene = name;
            loads++;
            loading = true;
            try { scenes[name](); }
            finally { loading = false; }
            FlushAwake();
        }

        internal static void Attach(Component c)
        {
            components.Add(c);
            if (c is MonoBehaviour || c is ParticleSystem) toAwake.Add(c);
        }

        // Behaviours awake, and particle systems set to play on awake start, as they come into the scene.
        static void FlushAwake()
        {
            if (loading) return;
            foreach (Component c in toAwake.ToArray())
                if (c is MonoBehaviour b) Activate(b);
                else if (c is ParticleSystem p && p.playOnAwake && Live(p)) p.Play(false);
            toAwake.Clear();
        }

        // Awake once and OnEnable each time a behaviour comes into the scene active.
        internal static void Activate(MonoBehaviour b)
        {
            if (loading || !Live(b)) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled && Live(b)) Call(b, "OnEnable");
        }

        internal static GameObject Clone(GameObject source)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (Object o in map.Values)
                if (o is Component c && !(c is Transform)) Remap(c, map);
            FlushAwake();
            return copy;
        }

        static GameObject CopyTree(GameObject s, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(s.name) { tag = s.tag, activeSelfValue = s.activeSelfValue };
            map[s] = g;
            map[s.transform] = g.transform;
            g.transform.localPosition = s.transform.localPosition;
            g.transform.localRotation = s.transform.localRotation;
            g.transform.localScale = s.transform.localScale;
            g.transform.SetParent(parent, false);
            foreach (Component c in s.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = c.Copy();
                n.gameObject = g;
                n.Reset();
                g.components.Add(n);
                Attach(n);
                map[c] = n;
            }
            for (int i = 0; i < s.transform.childCount; i++) CopyTree(s.transform.GetChild(i).gameObject, g.transform, map);
            return g;
        }

        // References into the copied hierarchy point at the copy's parts; others stay.
        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out Object n)) f.SetValue(c, n);
                    else if (v is Object[] arr && arr.Any(e => e is not null && map.ContainsKey(e)))
                    {
                        Object[] copy = (Object[])arr.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy[i] is not null && map.TryGetValue(copy[i], out Object m)) copy[i] = m;
                        f.SetValue(c, copy);
                    }
                }
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj is null) return;
            destroys.Add(new Pending { at = Time.timeAsDouble + t, target = obj });
        }

        /// <summary>
        /// Marks objects and components dead without sending OnDisable or OnDestroy, which Unity
        /// calls on the behaviours it destroys, including on a scene change.
        /// </summary>
        static void Kill(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (Transform t in go.transform.Hierarchy().ToList())
                {
                    t.gameObject.destroyed = true;
                    foreach (Component c in t.gameObject.components) Kill(c);
                }
                if (go.transform.parent != null) go.transform.SetParent(null, false);
                objects.RemoveAll(o => o.destroyed);
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                components.Remove(c);
                if (c is MonoBehaviour b)
                {
                    StopCoroutines(b);
                    invokes.RemoveAll(p => p.owner == b);
                }
            }
            else if (obj is not null) obj.destroyed = true;
        }

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            routines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) c.done = true;
                else
                {
                    c.frame = Time.frameCount;
                    // Only WaitForSeconds delays by time here. Any other yielded value, such as a
                    // nested coroutine or WaitUntil, just resumes on a later frame, whereas Unity
                    // waits for that coroutine to end or for the condition to hold.
                    c.at = Time.timeAsDouble + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
                }
            }
            catch (Exception e)
            {
                c.done = true;
                Report(e);
            }
        }

        // Stops the behaviour's coroutines, or those started by the method's name.
        internal static void StopCoroutines(MonoBehaviour b, string method = null)
        {
            foreach (Coroutine c in routines) if (c.owner == (object)b && (method == null || c.method == method)) c.done = true;
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; m == null && t != null; t = t.BaseType)
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                methods[(type, name)] = m;
            }
            return m;
        }

        // Calls a message on a behaviour if it has one; an exception is printed and the game goes on, as in Unity.
        internal static void Call(MonoBehaviour b, string name, object arg = null)
        {
            MethodInfo m = Method(b.GetType(), name);
            if (m == null) return;
            try { m.Invoke(m.IsStatic ? null : b, m.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        internal static void Report(Exception e)
        {
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
        }

        static void Send(GameObject go, string name, object arg)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
                if (!b.destroyed) Call(b, name, arg);
        }

        // Forces push each free body along its heading (mass 1); then circles that begin to overlap
        // send OnCollisionEnter2D, or OnTriggerEnter2D where either is a trigger.
        static void Physics2D(float dt)
        {
            // Bodies feel no gravity here, though Unity's Rigidbody2D falls under
            // Physics2D.gravity by default.
            foreach (Rigidbody2D rb in Live<Rigidbody2D>())
            {
                ConstantForce2D f = rb.GetComponent<ConstantForce2D>();
                if (f != null && f.enabled) rb.velocity += (Vector2)(rb.transform.rotation * (Vector3)f.relativeForce) * dt;
                if ((rb.constraints & RigidbodyConstraints2D.FreezePositionX) != 0) rb.velocity.x = 0;
                if ((rb.constraints & RigidbodyConstraints2D.FreezePositionY) != 0) rb.velocity.y = 0;
                rb.transform.position += (Vector3)(rb.velocity * dt);
            }
            List<CircleCollider2D> cols = Live<CircleCollider2D>().Where(c => c.enabled).ToList();
            HashSet<long> now = new HashSet<long>();
            List<(Collider2D, Collider2D)> began = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    CircleCollider2D a = cols[i], b = cols[j];
                    if (a.transform.root == b.transform.root) continue;
                    if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) continue;
                    if (Vector2.Distance(a.transform.position, b.transform.position) >= a.worldRadius + b.worldRadius) continue;
                    long key = ((long)a.id << 32) | (uint)b.id;
                    now.Add(key);
                    if (!contacts.Contains(key)) began.Add((a, b));
                }
            contacts.Clear();
            contacts.UnionWith(now);
            // Touching bodies only receive messages: neither is pushed apart or stopped, whereas
            // Unity resolves a non-trigger contact between dynamic bodies.
            foreach ((Collider2D a, Collider2D b) in began)
                if (a.isTrigger || b.isTrigger)
                {
                    Send(a.gameObject, "OnTriggerEnter2D", b);
                    Send(b.gameObject, "OnTriggerEnter2D", a);
                }
                else
                {
                    Send(a.gameObject, "OnCollisionEnter2D", new Collision2D(b));
                    Send(b.gameObject, "OnCollisionEnter2D", new Collision2D(a));
                }
        }
    }
}
