// Stands in for the Unity engine: Object, GameObject, Component, Behaviour and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal readonly int id = ++lastId;
        internal bool destroyed;
        public virtual string name { get; set; }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static void Destroy(Object obj, float t = 0f) { Host.Destroy(obj, t); }
        /// <summary>
        /// Any object here marks its whole root as kept, whereas Unity applies this only to root
        /// objects and warns when it is given a child.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj is Component c ? c.gameObject : obj as GameObject;
            if (go != null) go.transform.root.gameObject.keep = true;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is Component c)
            {
                GameObject copy = Host.Clone(c.gameObject);
                return (T)(Object)copy.components[c.gameObject.components.IndexOf(c)];
            }
            if (original is GameObject g) return (T)(Object)Host.Clone(g);
            // Any other kind of Object comes back as the same instance, not as a copy like the one
            // Unity would make.
            return original;
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return Host.Live<T>().ToArray(); }
        /// <summary>
        /// Gives just the name, while Unity adds the type in parentheses after it.
        /// </summary>
        public override string ToString() { return name; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true, prefab, keep;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeSelf { get { return activeSelfValue; } }
        public bool activeInHierarchy { get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public bool active { get { return activeInHierarchy; } }
        // In the scene: not destroyed and not part of a prefab.
        internal bool live { get { return !destroyed && !transform.root.gameObject.prefab; } }

        public void SetActive(bool value)
        {
            if (value == activeSelfValue) return;
            activeSelfValue = value;
            foreach (Transform t in transform.Hierarchy())
                foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>())
                    if (value) Host.Activate(b);
                    else Host.StopCoroutines(b);
        }

        public bool CompareTag(string t) { return tag == t; }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t && !c.destroyed) return t;
            return default(T);
        }
        public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            Host.Attach(c);
            return c;
        }

        /// <summary>
        /// Matches the exact name only, while Unity's Find also accepts a slash-separated path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) { return Host.objects.FirstOrDefault(o => o.live && o.activeInHierarchy && o.name == name); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.objects.Where(o => o.live && o.activeInHierarchy && o.tag == tag).ToArray(); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public bool CompareTag(string t) { return gameObject.CompareTag(t); }
        internal Component Copy() { return (Component)MemberwiseClone(); }
        // Clears the run-time state that a copy made by Instantiate must not share.
        internal virtual void Reset() { }
    }

    public class Behaviour : Component
    {
        bool enabledValue = true;
        public bool enabled
        {
            get { return enabledValue; }
            // Turning it off calls no OnDisable here, though Unity calls it on an active
            // behaviour.
            set
            {
                if (value == enabledValue) return;
                enabledValue = value;
                if (value && this is MonoBehaviour b && b.awoken && Host.Live(b)) Host.Call(b, "OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override void Reset() { awoken = false; started = false; }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Host.Method(GetType(), methodName);
            Coroutine c = StartCoroutine((IEnumerator)m.Invoke(m.IsStatic ? null : this, null));
            c.method = methodName;
            return c;
        }
        public Coroutine StartCoroutine(IEnumerator routine) { return Host.Run(this, routine); }
        public void StopCoroutine(string methodName) { Host.StopCoroutines(this, methodName); }
        public void StopAllCoroutines() { Host.StopCoroutines(this); }
        public void Invoke(string methodName, float time) { Host.invokes.Add(new Host.Pending { at = Time.timeAsDouble + time, owner = this, method = methodName }); }
        public static void print(object message) { Console.WriteLine(message); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
        internal double at;
        internal int frame;
        internal bool done;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, so nothing is added, whereas Unity adds the required component.
        /// </summary>
        public RequireComponent(Type type) { }
    }
}
