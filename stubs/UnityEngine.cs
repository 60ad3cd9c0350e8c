// Stand-in for the Unity engine, not the engine itself: only the members that src/ calls, each doing
// the plain work. The host (example/) gives the scene list and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>
        /// Does nothing here; in Unity it keeps the object's root alive through later scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { } // only the host's scene objects are ever dropped

        /// <summary>
        /// Copies the original's object with its children and components under parent; references
        /// inside the copy point at the copies, and each copy gets events of its own.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var copies = new Dictionary<Object, Object>();
            var components = new List<Component>();
            // The original must be a component here, as the cast shows; Unity's Instantiate also
            // takes a GameObject itself.
            Copy(((Component)(Object)original).gameObject, parent, copies, components);
            foreach (Component copy in components)
                for (Type t = copy.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(copy);
                        if (value is Object o && copies.TryGetValue(o, out Object mapped)) f.SetValue(copy, mapped);
                        else if (value is UnityEventBase) f.SetValue(copy, Activator.CreateInstance(value.GetType()));
                    }
            return (T)copies[original];
        }

        private static void Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies, List<Component> components)
        {
            var copy = new GameObject(source.name);
            copy.SetActive(source.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            foreach (Component c in source.components.Skip(1))
            {
                var k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                copy.components.Add(k);
                copies[c] = k;
                components.Add(k);
            }
            foreach (Transform child in source.transform) Copy(child.gameObject, copy.transform, copies, components);
        }

        /// <summary>The components of type T in the loaded scene, depth first in the host's order.</summary>
        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object
        {
            var found = new List<T>();
            void Walk(GameObject go)
            {
                if (!go.activeSelf && !includeInactive) return;
                found.AddRange(go.components.OfType<T>());
                foreach (Transform child in go.transform) Walk(child.gameObject);
            }
            foreach (GameObject root in SceneManager.roots) Walk(root);
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(RectTransform));
        }

        /// <summary>
        /// Only sets the flag here; in Unity, turning an object on or off also calls OnEnable or
        /// OnDisable on its enabled behaviours.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> running = new List<(MonoBehaviour, IEnumerator)>();

        /// <summary>Runs the routine to its first yield; each later step runs in a later frame.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) running.Add((this, routine));
        }

        public void StopAllCoroutines() { running.RemoveAll(r => r.owner == this); }

        internal static void NextFrame()
        {
            foreach (var r in running.ToArray())
                if (running.Contains(r) && !r.routine.MoveNext()) running.Remove(r);
        }
    }

    /// <summary>The host's frames are its input lines: a wait of any length ends at the next frame.</summary>
    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds) { }
    }

    public class Transform : Component, IEnumerable
    {
        private Transform parentTransform;
        private readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Vector3 position
        {
            // Sums local positions up the parent chain only; Unity's world position also applies
            // each parent's rotation and scale.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    /// <summary>Plays on this machine's console: it prints what would be heard.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;

        public void Play() { Console.WriteLine("music " + clip.name + (mute ? " (muted)" : "")); }
        public void PlayOneShot(AudioClip oneShot) { Console.WriteLine("sound " + oneShot.name + (mute ? " (muted)" : "")); }
    }

    public static class Resources
    {
        /// <summary>The engine's assets are not here: every asset is a blank placeholder of its name.</summary>
        public static T Load<T>(string path) where T : Object, new() => new T { name = path };
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed, writable fields of 854 by 480 here; in Unity, width and height are read-only
        /// properties giving the actual screen.
        /// </summary>
        public static int width = 854;
        public static int height = 480;
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Application
    {
        public static string identifier = "";
        public static event Action quitting;

        /// <summary>
        /// Only raises quitting here; Unity's Quit also ends the player.
        /// </summary>
        public static void Quit() { quitting?.Invoke(); }
        public static void OpenURL(string url) { Console.WriteLine("open " + url); }
    }

    public class HideInInspector : Attribute { }
}
