// Stand-in for the parts of the Unity engine that src/ calls, with the part of the Unity player that
// runs them (Host): the scene's objects, the input that the host program feeds, and the frame loop
// that calls Start, Update and coroutines. Nothing is rendered and there is no physics world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Takes a GameObject out of the scene, inactive; the frame loop no longer sees it.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is not GameObject gameObject) return;
            gameObject.SetActive(false);
            Host.Objects.Remove(gameObject);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        bool active = true;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Host.Objects.Add(this);
        }

        public bool activeSelf => active;
        public Transform transform => GetComponent<Transform>();
        public void SetActive(bool value) => active = value;

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>Calls the named method, private ones too, on each behaviour of an active object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!active) return;
            foreach (var behaviour in GetComponents<MonoBehaviour>()) Host.Call(behaviour, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public bool CompareTag(string tag) => gameObject.tag == tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component { }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public void StartCoroutine(IEnumerator routine) => Host.Resume(routine);
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public static Camera main => Host.Objects.FirstOrDefault(o => o.activeSelf && o.tag == "MainCamera")?.GetComponent<Camera>();
        public Ray ScreenPointToRay(Vector3 position) => new Ray();
    }

    public struct Ray { }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>There is no physics world, so nothing is ever hit.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            return false;
        }
    }

    public enum KeyCode { Space, Escape, E, Q, Mouse0, Mouse1 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        public static Vector3 mousePosition;
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => up.Contains(KeyCode.Mouse0 + button);
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    public static class Screen
    {
        public static bool lockCursor
        {
            set => Cursor.lockState = value ? CursorLockMode.Locked : CursorLockMode.None;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime;
    }

    public static class AudioListener
    {
        public static float volume = 1;
        public static bool pause;
    }

    public static class Application
    {
        public static void Quit() => Host.QuitRequested = true;
    }

    public static class Mathf
    {
        public static float Floor(float f) => (float)Math.Floor(f);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public override string ToString() => FormattableString.Invariant($"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})");
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one => new Vector3(1, 1, 1);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>
    /// The part of the Unity player that the scripts rely on. The host program builds the scene with
    /// new GameObject(...), presses and releases keys, and runs frames.
    /// </summary>
    public static class Host
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static bool QuitRequested;
        static readonly List<(IEnumerator routine, double resumeAt)> routines = new();
        static double clock;

        /// <summary>An empty scene with the engine's globals as a new game has them.</summary>
        public static void Reset()
        {
            Objects.Clear();
            routines.Clear();
            clock = 0;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            AudioListener.pause = false;
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            QuitRequested = false;
            Input.held.Clear();
        }

        public static void Press(KeyCode key)
        {
            if (Input.held.Add(key)) Input.down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            if (Input.held.Remove(key)) Input.up.Add(key);
        }

        /// <summary>
        /// One frame of the given length: Start for each enabled behaviour on an active object that has
        /// not started, then Update for each, then the coroutines whose wait (in scaled time) is over.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            foreach (var behaviour in Behaviours())
                if (!behaviour.started && Runs(behaviour))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            foreach (var behaviour in Behaviours())
                if (behaviour.started && Runs(behaviour)) Call(behaviour, "Update");
            foreach (var entry in routines.ToArray())
                if (clock >= entry.resumeAt - 1e-4)
                {
                    routines.Remove(entry);
                    Resume(entry.routine);
                }
            Input.down.Clear();
            Input.up.Clear();
        }

        static IEnumerable<MonoBehaviour> Behaviours() => Objects.ToArray().SelectMany(o => o.GetComponents<MonoBehaviour>());
        static bool Runs(MonoBehaviour behaviour) => behaviour.enabled && behaviour.gameObject.activeSelf;

        /// <summary>Runs a coroutine to its next yield and schedules the rest.</summary>
        internal static void Resume(IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            var wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
            routines.Add((routine, clock + wait));
        }

        internal static void Call(MonoBehaviour behaviour, string methodName, object value = null)
        {
            var method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider
    {
        public float minValue, maxValue = 1;
        float current;
        public event Action<float> onValueChanged;

        /// <summary>Kept between minValue and maxValue; a new value raises onValueChanged.</summary>
        public float value
        {
            get => current;
            set
            {
                value = Math.Clamp(value, minValue, maxValue);
                if (value == current) return;
                current = value;
                onValueChanged?.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}
