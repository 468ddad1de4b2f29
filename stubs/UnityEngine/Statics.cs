// Stands in for the Unity engine's static services: Time, Input, PlayerPrefs, Application, Screen,
// SleepTimeout, Debug, and the Android bridge (no device: an intent keeps what it was given and is
// printed).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float time { get { return (float)timeAsDouble; } }
        public static double timeAsDouble { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            deltaTime = dt * timeScale;
            timeAsDouble += deltaTime;
            frameCount++;
        }

        internal static void Reset() { timeScale = 1f; deltaTime = 0; timeAsDouble = 0; frameCount = 0; }
    }

    public enum KeyCode { None, Escape, Space, Return, F1, F8, Mouse0 }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static bool mouse;
        public static Vector3 mousePosition { get; private set; }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetMouseButton(int button) { return button == 0 && mouse; }

        // The host's side: a key goes down or up, the finger touches at a point or lifts.
        public static void SetKey(KeyCode key, bool isDown)
        {
            if (isDown && held.Add(key)) down.Add(key);
            if (!isDown) held.Remove(key);
        }
        public static void SetTouch(Vector3 position, bool touching)
        {
            mousePosition = position;
            mouse = touching;
        }

        internal static void EndFrame() { down.Clear(); }
        internal static void Reset() { held.Clear(); down.Clear(); mouse = false; mousePosition = Vector3.zero; }
    }

    // Kept in the file that the host names, so a later run finds the values; in memory when none is named.
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();
        static string path;

        public static void Open(string file)
        {
            path = file;
            values = new Dictionary<string, int>();
            if (file != null && File.Exists(file))
                foreach (string line in File.ReadAllLines(file))
                {
                    int i = line.LastIndexOf('=');
                    if (i > 0) values[line.Substring(0, i)] = int.Parse(line.Substring(i + 1));
                }
        }

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out int v) ? v : defaultValue; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }

        public static void SetInt(string key, int value)
        {
            // Each set rewrites the whole file at once, while Unity keeps changes in memory until
            // PlayerPrefs.Save or quitting.
            values[key] = value;
            if (path != null) File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        public static string identifier = "";
        public static string dataPath = ".";
        public static int loadedLevel { get { return Host.sceneOrder.IndexOf(Host.scene); } }
        public static void LoadLevel(string name) { Host.pendingScene = name; }
        public static void LoadLevel(int index) { Host.pendingScene = Host.sceneOrder[index]; }
        /// <summary>
        /// Only prints the URL and opens nothing, unlike Unity.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
        public static void Quit()
        {
            Console.WriteLine("Quit");
            Host.quit = true;
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
        public static int width = 1080, height = 1920;
        public static bool fullScreen;
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class AndroidJavaObject
    {
        protected readonly string className;
        readonly List<string> extras = new List<string>();
        string action, type;

        /// <summary>
        /// The arguments are ignored, so no Java constructor runs, as one would on an Android
        /// device under Unity.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public T Call<T>(string methodName, params object[] args)
        {
            if (methodName == "setAction") action = (string)args[0];
            else if (methodName == "setType") type = (string)args[0];
            else if (methodName == "putExtra") extras.Add(args[0] + "=" + args[1]);
            return this is T self ? self : default(T);
        }

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine(className + "." + methodName + "(" + string.Join(", ", args.Select(a => a is AndroidJavaObject o ? o.Describe() : a)) + ")");
        }

        string Describe() { return className + " action=" + action + " type=" + type + " " + string.Join(" ", extras); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        // A constant gives its class-qualified name; an object field gives an object of that name.
        public T GetStatic<T>(string fieldName)
        {
            object v = typeof(T) == typeof(string) ? className + "." + fieldName : new AndroidJavaObject(className + "." + fieldName);
            return (T)v;
        }
    }
}
