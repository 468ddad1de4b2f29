// Stands in for the Unity engine's UI, events and scene manager: Canvas, Text, Image, Button,
// UnityEvent and SceneManager.LoadScene. Nothing is drawn; each keeps what its callers set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Canvas : Behaviour { }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveListener(UnityAction call) { listeners.Remove(call); }

        public void Invoke()
        {
            foreach (UnityAction a in listeners.ToArray())
            {
                try { a(); }
                catch (Exception e) { Host.Report(e); }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public sealed class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public sealed class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public sealed class Button : Behaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
    }
}
