// Stand-in for the Unity engine's UI, events and scene loading, not the engine itself: only the
// members that src/ calls, each doing the plain work.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase { }

    public class UnityEvent : UnityEventBase
    {
        private readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void Invoke() { foreach (UnityAction call in calls.ToArray()) call(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        private readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { calls.Add(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in calls.ToArray()) call(arg0); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    /// <summary>The host fires onClick for a tap only while the button is shown and interactable.</summary>
    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
        public bool interactable = true;
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        private float fill = 1;
        public Sprite sprite;
        public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0f, 1f); } }
    }

    public class Slider : Behaviour
    {
        private float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        /// <summary>Setting a new value fires onValueChanged.</summary>
        public float value
        {
            get { return current; }
            set
            {
                if (current == value) return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class CanvasScaler : Behaviour
    {
        public float matchWidthOrHeight;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>The host's scenes in build order: each builds its scene's root objects.</summary>
        public static readonly List<(string name, Func<GameObject[]> build)> scenes = new List<(string, Func<GameObject[]>)>();
        internal static GameObject[] roots = new GameObject[0];
        private static int active;
        private static int pending = -1;

        public static Scene GetActiveScene() => new Scene { name = scenes[active].name };

        /// <summary>As in the engine, the scene loads in the next frame.</summary>
        public static void LoadScene(string sceneName) { LoadScene(scenes.FindIndex(s => s.name == sceneName)); }
        public static void LoadScene(int sceneBuildIndex) { pending = sceneBuildIndex; }

        /// <summary>
        /// The host's frame: the coroutines' next steps, then the scene load asked for: the current
        /// scene's objects are dropped, the new scene is built, then every Awake runs, then every
        /// Start. Returns true when a scene was loaded.
        /// </summary>
        public static bool Frame()
        {
            MonoBehaviour.NextFrame();
            if (pending < 0) return false;
            active = pending;
            pending = -1;
            MonoBehaviour.running.Clear();
            roots = scenes[active].build();
            MonoBehaviour[] all = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (string message in new[] { "Awake", "Start" })
                foreach (MonoBehaviour m in all)
                    m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(m, null);
            return true;
        }
    }
}
