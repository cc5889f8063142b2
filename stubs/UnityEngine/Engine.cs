// A plain stand-in for the Unity engine: the host (the example, a test) builds the scene and runs its frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly HashSet<Object> kept = new HashSet<Object>();
        internal static readonly List<(double time, Action action)> timers = new List<(double time, Action action)>();
        internal static readonly List<(MonoBehaviour behaviour, string methodName)> invoking = new List<(MonoBehaviour behaviour, string methodName)>();
        internal static bool loading;
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.clock += deltaTime;
            // Those made in a Start are started and updated in this frame, those made in an Update in the next.
            foreach (MonoBehaviour behaviour in Behaviours()) Start(behaviour);
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                Start(behaviour);
                behaviour.Call("Update");
            }
            List<(double time, Action action)> due = timers.FindAll(t => t.time <= Time.clock);
            timers.RemoveAll(due.Contains);
            due.ForEach(t => t.action());
            Input.down.Clear();
            if (loading) Clear();
        }

        /// <summary>
        /// Every object leaves the scene but those given to DontDestroyOnLoad, as when a scene loads.
        /// </summary>
        public static void Clear()
        {
            loading = false;
            scene.RemoveAll(o => !kept.Contains(o));
        }

        static List<MonoBehaviour> Behaviours()
        {
            return scene.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
        }

        static void Start(MonoBehaviour behaviour)
        {
            if (started.Add(behaviour)) behaviour.Call("Start");
        }
    }

    public static class Time
    {
        internal static double clock;
        public static float deltaTime { get; internal set; }
        public static float time => (float)clock;
    }

    public enum KeyCode { A, D, Space }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static void Press(KeyCode key)
        {
            held.Add(key);
            down.Add(key);
        }

        public static void Release(KeyCode key) => held.Remove(key);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the run, while Unity's PlayerPrefs are saved and last
        /// between sessions; only int values exist here.
        /// </summary>
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteKey(string key) => values.Remove(key);
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class SerializeField : Attribute
    {
    }

    public static class Mathf
    {
        public const float Rad2Deg = 180 / MathF.PI;
        public static float Abs(float f) => Math.Abs(f);
        public static float Sin(float f) => MathF.Sin(f);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0, 1, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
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
        static string active;

        public static Scene GetActiveScene() => new Scene { name = active };

        /// <summary>
        /// The active scene's name changes at once, while Unity switches it only when the load
        /// completes in the next frame; no objects come from the scene, so the host builds them
        /// after the clearing frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            active = sceneName;
            Engine.loading = true;
        }
    }
}
