// Stand-in for the Unity engine: the members the game's scripts use, doing what the engine does
// with them. Engine.cs beside it runs the frames, coroutines and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using Stubs;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>The first behaviour of that type in the scene, or null.</summary>
        public static T FindObjectOfType<T>() where T : Object => Engine.Find<T>();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine to its first yield even on an inactive object, unlike Unity, which
        /// refuses to start a coroutine there and logs an error.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        /// <summary>Stops the coroutine run by that very enumerator; another one stops nothing.</summary>
        public void StopCoroutine(IEnumerator routine) => Engine.StopCoroutine(routine);

        public static void print(object message) => Debug.Log(message);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int resumeFrame;
        internal bool done;
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        /// <summary>The panel this object sits in: hiding the panel hides it too.</summary>
        public GameObject parent;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this, name = name };
            components.Add(transform);
            Engine.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (parent == null || parent.activeInHierarchy);

        /// <summary>
        /// Sends no Awake, unlike Unity, which calls Awake at once when the object is active; in
        /// this stub Awake waits for the scene load or the next frame or click.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            Engine.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public void SetActive(bool value)
        {
            bool was = activeSelf;
            activeSelf = value;
            if (was && !value)
            {
                Engine.StopInactiveCoroutines();
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }

        /// <summary>The turn about y, in degrees; Translate moves in the object's own space.</summary>
        public Vector3 eulerAngles { get; set; }

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

        public void Translate(Vector3 translation)
        {
            double turn = eulerAngles.y * Math.PI / 180;
            float cos = (float)Math.Round(Math.Cos(turn), 6);
            float sin = (float)Math.Round(Math.Sin(turn), 6);
            position += new Vector3(translation.x * cos + translation.z * sin, translation.y,
                translation.z * cos - translation.x * sin);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 right => new Vector2(1, 0);
        public static Vector2 left => new Vector2(-1, 0);

        public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        /// <summary>Equal when closer than the engine's tolerance (squared distance under 1e-10).</summary>
        public static bool operator ==(Vector3 a, Vector3 b)
        {
            var d = a - b;
            return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f;
        }

        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && this == v;
        public override int GetHashCode() => HashCode.Combine(x, y, z);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    /// <summary>
    /// Only eight keys exist here, unlike Unity's full KeyCode, so any other key name fails to
    /// parse.
    /// </summary>
    public enum KeyCode { A, D, E, M, P, S, W, Escape }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> before = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);
        public static bool GetKeyDown(string key) => GetKeyDown(Parse(key));
        public static bool GetKeyUp(string key) => GetKeyUp(Parse(key));

        static KeyCode Parse(string key) => (KeyCode)Enum.Parse(typeof(KeyCode), key, true);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>An int from min up to, not including, max.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Resources
    {
        /// <summary>The art is absent: every load gives a blank controller under that name.</summary>
        public static Object Load(string path) => new RuntimeAnimatorController { name = path };
    }

    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        /// <summary>
        /// Keeps any name, unlike Unity, which ignores a parameter its controller lacks.
        /// </summary>
        public void SetInteger(string name, int value) => integers[name] = value;

        /// <summary>The integers set so far, by name: the animation shown.</summary>
        public IReadOnlyDictionary<string, int> Integers => integers;
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
        public bool flipX { get; set; }
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }

    public class Rigidbody2D : Component { }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5;

        /// <summary>
        /// Gives the first camera on an active object, unlike Unity, which looks for an enabled
        /// camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.Find<Camera>();
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080, unlike Unity, which reports the real window size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class Application
    {
        public static void Quit() => Engine.QuitRequested = true;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; } = "";
    }

    public class Image : Component
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
        public Sprite sprite { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene is loaded at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.RequestLoad(sceneName);
    }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        /// <summary>Frames played since its object became active, -1 while it is inactive.</summary>
        public long frame { get; internal set; } = -1;
        /// <summary>
        /// Settable in this stub, unlike Unity, where frameCount is read-only and comes from the
        /// clip.
        /// </summary>
        public ulong frameCount { get; set; }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}

namespace UnityEngine.Rendering
{
    // The scripts only name this namespace in a using.
    internal static class Rendering { }
}
