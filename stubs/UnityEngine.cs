// Stand-in for Unity's engine, which is not here: the members that the game's scripts and the
// example host call, over a plain list of scene objects and a frame loop (Engine.Frame).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
namespace UnityEngine {
    public class Object {
        public string name;
        internal virtual bool Gone { get { return false; } }
        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) {
            if (a is null || a.Gone) return b is null || b.Gone;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public static T FindObjectOfType<T>() where T : Object {
            return GameObject.all.Where(g => g.activeSelf).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
        }
        public static T Instantiate<T>(T original) where T : Object {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.SetActive(source.activeSelf);
            copy.components = source.components.Select(c => c.Clone(copy)).ToList();
            if (copy.activeSelf) foreach (Component c in copy.components.ToArray()) c.Call("Awake");
            return original is GameObject ? copy as T : copy.components[source.components.IndexOf(original as Component)] as T;
        }
        /// <summary>
        /// Takes the object out of the scene at once, and only when it is a GameObject; a component
        /// passed here stays. Unity removes a destroyed component alone, and only at the end of the
        /// frame.
        /// </summary>
        public static void Destroy(Object obj) {
            GameObject.all.Remove(obj as GameObject);
        }
        public static void DontDestroyOnLoad(Object target) {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }
    }
    public class GameObject : Object {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get { return (Transform)components[0]; } }
        internal override bool Gone { get { return !all.Contains(this); } }
        public GameObject(string name) {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            all.Add(this);
        }
        /// <summary>
        /// Only sets the flag; unlike Unity, activating an object here runs no Awake it missed.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T AddComponent<T>() where T : Component, new() {
            T c = new T { gameObject = this };
            components.Add(c);
            if (activeSelf) c.Call("Awake");
            return c;
        }
        public void SendMessage(string methodName, object value = null) {
            bool received = false;
            foreach (Component c in components.ToArray()) received |= c.Call(methodName, value);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public static GameObject[] FindGameObjectsWithTag(string tag) {
            return all.Where(g => g.activeSelf && g.tag == tag).ToArray();
        }
    }
    public class Component : Object {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        internal override bool Gone { get { return gameObject.Gone; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
        internal Component Clone(GameObject owner) {
            Component c = (Component)MemberwiseClone();
            c.gameObject = owner;
            c.started = false;
            return c;
        }
        // Calls a message method by name, public or not, as Unity does; false when there is none.
        internal bool Call(string methodName, object value = null) {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (m == null) return false;
            m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
            return true;
        }
    }
    public class MonoBehaviour : Component { }
    public class Transform : Component {
        public Vector3 position;
        public Vector3 forward { get; private set; } = new Vector3(0, 0, 1);
        /// <summary>
        /// A plain field: setting it builds no hierarchy, so a child here never follows its
        /// parent's position, as it would in Unity.
        /// </summary>
        public Transform parent;
        public void LookAt(Vector3 worldPosition) { forward = (worldPosition - position).normalized; }
    }
    public class Camera : Component {
        public float fieldOfView = 60;
        /// <summary>
        /// Returns the first Camera on any active object, whatever its tag; Unity's Camera.main
        /// wants the tag MainCamera.
        /// </summary>
        public static Camera main { get { return FindObjectOfType<Camera>(); } }
    }
    public class Canvas : Component { }
    public class Collider : Component { }
    public class Material : Object { }
    public struct Vector2 {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static float Distance(Vector2 a, Vector2 b) { return MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }
        /// <summary>
        /// Exact float comparison here; Unity's Vector2 == treats vectors closer than a tiny
        /// tolerance as equal.
        /// </summary>
        public static bool operator ==(Vector2 a, Vector2 b) { return a.x == b.x && a.y == b.y; }
        public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
        public override bool Equals(object o) { return o is Vector2 v && this == v; }
        public override int GetHashCode() { return HashCode.Combine(x, y); }
    }
    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3 normalized {
            get {
                float m = MathF.Sqrt(x * x + y * y + z * z);
                return m > 0 ? new Vector3(x / m, y / m, z / m) : new Vector3();
            }
        }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }
    public struct Color {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }
    public static class Mathf {
        public const float PI = MathF.PI;
        public static float Min(float a, float b) { return Math.Min(a, b); }
        public static int Min(int a, int b) { return Math.Min(a, b); }
        public static float Max(float a, float b) { return Math.Max(a, b); }
        public static int Max(int a, int b) { return Math.Max(a, b); }
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Sin(float f) { return MathF.Sin(f); }
    }
    public static class Random {
        static System.Random random = new System.Random();
        public static void InitState(int seed) { random = new System.Random(seed); }
        public static int Range(int minInclusive, int maxExclusive) { return random.Next(minInclusive, maxExclusive); }
    }
    public static class Time {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }
    public static class Debug {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }
    public static class RenderSettings {
        public static Color fogColor;
        public static float fogDensity;
        public static Material skybox;
    }
    public static class Application {
        /// <summary>
        /// The system temp folder here, not Unity's per-application data folder.
        /// </summary>
        public static string persistentDataPath = System.IO.Path.GetTempPath();
        public static int loadedLevel { get { return SceneManagement.SceneManager.GetActiveScene().buildIndex; } }
    }
    // The host calls this once a frame: a scene load asked for since the last frame, then Start
    // for each behaviour not yet started, then Update and LateUpdate, on active objects only.
    public static class Engine {
        public static void Frame(float deltaTime) {
            SceneManagement.SceneManager.LoadPending();
            Time.deltaTime = deltaTime;
            foreach (string method in new[] { "Start", "Update", "LateUpdate" }) {
                foreach (GameObject g in GameObject.all.ToArray()) {
                    foreach (Component c in g.components.ToArray()) {
                        if (!g.activeSelf || g.Gone || (method == "Start" && c.started)) continue;
                        if (method == "Start") c.started = true;
                        c.Call(method);
                    }
                }
            }
        }
    }
}
namespace UnityEngine.UI {
    public class Text : Component {
        public string text;
    }
}
namespace UnityEngine.SceneManagement {
    public struct Scene {
        public int buildIndex;
        public string name;
    }
    public static class SceneManager {
        // The build's scene names, set by the host; sceneLoaded lets it build a scene's objects.
        public static string[] scenes = new string[0];
        public static Action<Scene> sceneLoaded;
        static int active = -1, pending = -1;
        public static int sceneCountInBuildSettings { get { return scenes.Length; } }
        public static Scene GetActiveScene() {
            return new Scene { buildIndex = active, name = active < 0 ? null : scenes[active] };
        }
        /// <summary>
        /// A name not in scenes sets pending to -1, quietly cancelling any load asked for before;
        /// Unity logs an error for a scene missing from the build.
        /// </summary>
        public static void LoadScene(string sceneName) { pending = Array.IndexOf(scenes, sceneName); }
        public static void LoadScene(int sceneBuildIndex) { pending = sceneBuildIndex; }
        internal static void LoadPending() {
            if (pending < 0) return;
            active = pending;
            pending = -1;
            GameObject.all.RemoveAll(g => !g.kept);
            sceneLoaded?.Invoke(GetActiveScene());
        }
    }
}
