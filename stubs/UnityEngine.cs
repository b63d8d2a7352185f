// Plain stand-in for the Unity engine: just what src/ calls, so the scripts run on .NET.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using Entry = (UnityEngine.MonoBehaviour owner, int frame, float at, System.Action act);

namespace UnityEngine
{
    public class Object
    {
        public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() => Engine.objects.SelectMany(g => g.parts).OfType<T>().ToArray();
        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
    }

    public class GameObject : Object
    {
        internal bool kept;
        internal readonly List<Component> parts = new();
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject() { Engine.objects.Add(this); transform = AddComponent<Transform>(); }
        public T AddComponent<T>() where T : Component, new() { var part = new T { gameObject = this }; parts.Add(part); Engine.Send(part, "Awake"); return part; }
        public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component { public Vector3 position; public Quaternion rotation; }
    public class Collider : Component { }

    public class Behaviour : Component
    {
        bool on = true;
        /// <summary>
        /// Only switching off sends a message here (OnDisable). Unity also calls OnEnable when a
        /// behaviour is switched back on, which this stub never does.
        /// </summary>
        public bool enabled { get => on; set { bool was = on; on = value; if (was && !value) Engine.Send(this, "OnDisable"); } }
        public bool isActiveAndEnabled => on;
    }

    public class Camera : Behaviour { public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera"); }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
        public void Invoke(string methodName, float time) => Engine.Later(this, time, () => Engine.Send(this, methodName));
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
        public static Vector3 up => new(0, 1, 0);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static float Distance(Vector3 a, Vector3 b) { var d = a - b; return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Quaternion { public Vector3 forward; public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) => new() { forward = forward }; }

    public class WaitForSeconds { public readonly float seconds; public WaitForSeconds(float seconds) => this.seconds = seconds; }

    public class WWW
    {
        static readonly HttpClient client = new();
        public readonly string text = "", error = "";
        /// <summary>
        /// The request blocks inside the constructor, unlike Unity's WWW, which downloads in the
        /// background and finishes while a coroutine waits on it.
        /// </summary>
        public WWW(string url) { try { text = client.GetStringAsync(url).Result; } catch (Exception e) { error = (e.InnerException ?? e).Message; } }
        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
    }

    public enum KeyCode { L }
    public static class Input { public static KeyCode? pressed; public static bool GetKeyDown(KeyCode key) => pressed == key; }
    public static class Application { public static string productName = ""; }
    public static class SystemInfo { public static string deviceUniqueIdentifier => Environment.MachineName; }
    public static class PlayerPrefs { public static readonly Dictionary<string, string> saved = new(); public static void SetString(string key, string value) => saved[key] = value; }
    public static class Debug { public static void Log(object message) => Console.WriteLine(message); public static void LogError(object message) => Log(message); }
    public static class Gizmos { public static void DrawWireSphere(Vector3 center, float radius) => Console.WriteLine($"wire sphere at {center}, radius {radius}"); }

    public static class Engine
    {
        internal static readonly List<GameObject> objects = new();
        static readonly List<Entry> due = new();
        static int frames;
        static float time;
        static IEnumerable<MonoBehaviour> Behaviours => objects.SelectMany(g => g.parts).OfType<MonoBehaviour>().ToList();

        public static void Send(object target, string message) =>
            target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);

        internal static void Step(MonoBehaviour owner, IEnumerator routine) { if (routine.MoveNext()) Later(owner, (routine.Current as WaitForSeconds)?.seconds ?? 0, () => Step(owner, routine)); }

        internal static void Later(MonoBehaviour owner, float delay, Action act) => due.Add((owner, frames, time + delay, act));

        public static void Frame(float deltaTime)
        {
            time += deltaTime;
            frames++;
            // Start is sent to disabled behaviours too, whereas Unity calls Start only once a
            // script is enabled.
            foreach (var b in Behaviours.Where(b => !b.started)) { b.started = true; Send(b, "Start"); }
            foreach (var b in Behaviours.Where(b => b.enabled)) Send(b, "Update");
            foreach (var e in due.FindAll(e => e.frame < frames && e.at <= time)) { due.Remove(e); e.act(); }
            foreach (var b in Behaviours.Where(b => b.enabled)) Send(b, "LateUpdate");
            Input.pressed = null;
        }

        internal static void Unload() { objects.RemoveAll(g => !g.kept); due.RemoveAll(e => !e.owner.gameObject.kept); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    public static class SceneManager
    {
        static Scene active;
        public static Scene GetActiveScene() => active;
        /// <summary>
        /// The old scene's objects are removed at once, whereas Unity finishes LoadScene on the
        /// next frame, so objects made right after the call survive here.
        /// </summary>
        public static void LoadScene(string sceneName) { Engine.Unload(); active.name = sceneName; }
    }
}
