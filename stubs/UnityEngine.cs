// Stand-in for the Unity engine (UnityEngine.dll), which is not rebuilt here: only the members that
// the game's scripts call, as plain state. Nothing is rendered, played or simulated (a sound or
// particle that plays prints a line); Engine.cs runs the scenes and frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Object
    {
        // Unity keeps the whole object of a component alive across scene loads, with its children.
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
            gameObject.isKept = true;
            // Only direct children are marked here, so a grandchild is lost at the next load,
            // while Unity keeps the whole hierarchy.
            foreach (GameObject child in Engine.objects)
                if (child.transform.parent == gameObject.transform)
                    child.isKept = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject gameObject in Engine.objects)
                foreach (Component component in gameObject.components)
                    if (component is T)
                        found.Add((T)component);
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool isKept;
        internal bool isDestroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        // A RectTransform takes the place of the plain Transform, as on Unity's UI objects.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            if (component is Transform && transform != null)
            {
                components.Remove(transform);
                transform = component as Transform;
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in components)
                if (component is T)
                    return component as T;
            return null;
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that no object carries gives null here, while Unity throws when the tag is not
            // defined in the project.
            return Engine.objects.Find(o => o.tag == tag);
        }

        // Calls the method on every script of this object that has it.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
                if (component is MonoBehaviour)
                    Engine.send((MonoBehaviour)component, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.startCoroutine(this, routine);
        }

        public void StopAllCoroutines()
        {
            Engine.stopCoroutines(this);
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        /// <summary>
        /// Here position and localPosition are separate fields, and setting one leaves the other as
        /// it was, while Unity derives each from the other through the parent.
        /// </summary>
        public Vector3 position;
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Quaternion localRotation = Quaternion.identity;
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;
        /// <summary>
        /// Width and height are sizeDelta as it stands, while in Unity they equal it only when the
        /// anchors meet at one point.
        /// </summary>
        public Rect rect { get { return new Rect(sizeDelta.x, sizeDelta.y); } }
    }

    public struct Rect
    {
        public float width;
        public float height;
        public Rect(float width, float height) { this.width = width; this.height = height; }
    }

    public struct Vector2
    {
        public float x;
        public float y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator *(Vector3 v, float d) { return new Vector3(v.x * d, v.y * d, v.z * d); }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public override string ToString() { return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")"; }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;
        public static readonly Quaternion identity = new Quaternion { w = 1 };

        // Turns about the up axis to face the x/z direction of forward, as the miner walks on
        // flat ground. A zero direction gives identity, as in Unity.
        public static Quaternion LookRotation(Vector3 forward)
        {
            double half = Math.Atan2(forward.x, forward.z) / 2;
            return new Quaternion { y = (float)Math.Sin(half), w = (float)Math.Cos(half) };
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { A, Escape, UpArrow, DownArrow, RightArrow, LeftArrow }

    public static class Input
    {
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> up = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
    }

    public static class Random
    {
        private static System.Random random = new System.Random();
        public static void InitState(int seed) { random = new System.Random(seed); }
        // max is excluded, as in Unity's integer Range.
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Application
    {
        // The setting UNITY_PERSISTENT_DATA_PATH points the save folder elsewhere.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity3d");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        // The named scene is swapped in at the end of the frame.
        public static void LoadLevel(string name) { Engine.pendingScene = name; }
        public static void OpenURL(string url) { Console.WriteLine("open " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        public void SetInteger(string name, int value) { integers[name] = value; }
        public int GetInteger(string name) { int value; integers.TryGetValue(name, out value); return value; }
    }

    public class Texture : Object { }
    public class Sprite : Object { }

    public class Material
    {
        public Texture mainTexture;
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        // Nothing is drawn: the start prints what plays, at the particle's local x.
        public void Play() { isPlaying = true; Console.WriteLine("play " + gameObject.name + " " + transform.localPosition.x.ToString("0.00")); }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying;
        // No sound comes out: the start prints what plays, at its volume.
        public void Play() { isPlaying = true; Console.WriteLine("play " + gameObject.name + " " + volume.ToString("0.00")); }
        public void Stop() { isPlaying = false; }
    }

    public class Camera : Behaviour { }
    public class Canvas : Behaviour { }
    public class Collider : Component { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public struct RaycastHit { }
}

namespace UnityEngine.Events
{
    public class UnityEvent<T0>
    {
        private readonly List<Action<T0>> listeners = new List<Action<T0>>();
        public void AddListener(Action<T0> call) { listeners.Add(call); }
        public void Invoke(T0 arg) { foreach (Action<T0> call in listeners) call(arg); }
    }
}
