// Stand-in for the UnityEngine API that the game's scripts call. Unity itself is not rebuilt: this
// keeps a plain list of the scene's objects, sends them their messages frame by frame, and lets the
// host (the Host class in Host.cs, which is not Unity's) build scenes by name and feed input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;
        static bool Alive(Object o) { return (object)o != null && !o.destroyed; }
        public static implicit operator bool(Object o) { return Alive(o); }
        public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Host.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Destruction happens at once here, children and components first, whereas Unity's Destroy
        /// waits until the end of the current frame.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (!Alive(o)) return;
            if (o is GameObject go)
            {
                foreach (Transform t in go.transform.children.ToList()) Destroy(t.gameObject);
                foreach (Component c in go.components.ToList()) Destroy(c);
                Host.Objects.Remove(go);
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour b && b.awoken) b.Call("OnDestroy", null);
                c.gameObject.components.Remove(c);
            }
            o.destroyed = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Host.Objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        /// <summary>
        /// Only the flag changes here, while Unity would also send OnEnable or OnDisable to the
        /// object's behaviours.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        /// <summary>
        /// No Awake is called here, unlike Unity, which runs Awake on a new behaviour of an active
        /// object inside AddComponent.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        /// <summary>
        /// A message that no behaviour handles is ignored here, while Unity by default logs an
        /// error for it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
                b.Call(methodName, value == null ? null : new[] { value });
        }

        /// <summary>
        /// The name is matched whole, so a path with slashes finds nothing here, unlike Unity,
        /// which also searches by hierarchy path.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Host.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Renderer renderer { get { return gameObject.renderer; } }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component
    {
        Vector3 local;
        Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        /// <summary>
        /// Only the parent's position is added, and parent rotation and scale are ignored, unlike
        /// in Unity.
        /// </summary>
        public Vector3 position
        {
            get { return parentT == null ? local : parentT.position + local; }
            set { local = parentT == null ? value : value - parentT.position; }
        }
        public Vector3 localPosition { get { return local; } set { local = value; } }
        public Transform parent
        {
            get { return parentT; }
            set
            {
                Vector3 p = position;
                parentT?.children.Remove(this);
                parentT = value;
                parentT?.children.Add(this);
                position = p;
            }
        }
        public void Rotate(Vector3 eulerAngles) { rotation = rotation * Quaternion.Euler(eulerAngles); }
        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        readonly List<(double due, float rate, string method)> invokes = new List<(double, float, string)>();
        readonly List<(IEnumerator routine, object wait)> routines = new List<(IEnumerator, object)>();

        internal object Call(string method, object[] args)
        {
            for (Type t = GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (args == null ? 0 : args.Length));
                if (m != null)
                {
                    try { return m.Invoke(this, args); }
                    catch (TargetInvocationException e) { Host.Report(e.InnerException); return null; }
                }
            }
            return null;
        }

        public void Invoke(string methodName, float time) { invokes.Add((Time.time + time, -1, methodName)); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { invokes.Add((Time.time + time, repeatRate, methodName)); }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(Call(methodName, null) as IEnumerator); }
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine != null) Resume(routine);
            return new Coroutine();
        }

        void Resume(IEnumerator routine)
        {
            try
            {
                if (!routine.MoveNext()) return;
            }
            catch (Exception e) { Host.Report(e); return; }
            object w = routine.Current;
            if (w is WaitForSeconds s) w = Time.time + s.seconds;
            routines.Add((routine, w));
        }

        internal void RunTimers()
        {
            foreach (var inv in invokes.ToList())
            {
                if (Time.time + 1e-6 < inv.due || !invokes.Contains(inv)) continue;
                invokes.Remove(inv);
                if (inv.rate >= 0) invokes.Add((inv.due + inv.rate, inv.rate, inv.method));
                Call(inv.method, null);
            }
            foreach (var r in routines.ToList())
            {
                bool ready = r.wait is double due ? Time.time + 1e-6 >= due : !(r.wait is WWW www) || www.isDone;
                if (!ready) continue;
                routines.Remove(r);
                Resume(r.routine);
            }
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Coroutine { }
    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        /// <summary>
        /// This is a fixed step of one sixtieth of a second, whereas Unity measures each frame.
        /// Time is also a double here but a float in Unity.
        /// </summary>
        public static float deltaTime = 1f / 60f;
        public static double time { get; internal set; }
    }

    public static class Random
    {
        internal static System.Random rng = new System.Random();
        public static int Range(int min, int max) { return min >= max ? min : rng.Next(min, max); }
        /// <summary>
        /// The maximum is never returned here, since NextDouble stays below one, while Unity's
        /// float Range includes it.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
    }

    public static class Screen
    {
        public static int width = 1280, height = 800;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum KeyCode { None, Escape, Return, Space }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        internal static bool down, up;
        internal static KeyCode key;
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static int touchCount { get { return down ? 1 : 0; } }
        /// <summary>
        /// The index is ignored and the one touch sits at the mouse position, whereas Unity returns
        /// the touch with that index.
        /// </summary>
        public static Touch GetTouch(int index) { return new Touch { position = mousePosition }; }
        public static bool GetKeyDown(KeyCode k) { return k != KeyCode.None && key == k; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Application
    {
        public static void LoadLevel(string name) { Host.pendingScene = name; }
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
        public static float GetStreamProgressForLevel(string name) { return Host.HasScene(name) ? 1 : 0; }
    }

    public static class PlayerPrefs
    {
        class Data { public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>(); public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>(); }
        static Data data;
        static string path = Path.Combine(AppContext.BaseDirectory, "game.prefs");

        /// <summary>Host side, not Unity's: reads the saved preferences from this file from now on.</summary>
        public static void UseFile(string file) { path = file; data = null; }

        static Data D
        {
            get
            {
                if (data == null)
                    data = File.Exists(path) ? JsonSerializer.Deserialize<Data>(File.ReadAllText(path)) : new Data();
                return data;
            }
        }
        public static int GetInt(string key, int defaultValue = 0) { return D.ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { D.ints[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return D.strings.TryGetValue(key, out string v) ? v : defaultValue; }
        public static void SetString(string key, string value) { D.strings[key] = value; }
        /// <summary>
        /// Values live in a JSON file and reach it only through this call, while Unity also writes
        /// them out when the application quits.
        /// </summary>
        public static void Save() { File.WriteAllText(path, JsonSerializer.Serialize(D)); }
    }

    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<string> task;
        public WWW(string url) { task = client.GetStringAsync(url); }
        public bool isDone { get { return task.IsCompleted; } }
        public string error { get { return !isDone ? null : task.IsFaulted ? task.Exception.InnerException.Message : task.IsCanceled ? "timed out" : null; } }
        public string text { get { return isDone && task.Status == TaskStatus.RanToCompletion ? task.Result : ""; } }
        public void Dispose() { }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        /// <summary>
        /// Any file with that base name comes back as a TextAsset holding its text, whereas Unity
        /// returns the asset in its own type.
        /// </summary>
        public static Object Load(string path)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            return file == null ? null : new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
        }
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
    }
    public class GUISkin : Object { }
    public class AudioClip : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material mat;
        public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class GUITexture : Behaviour
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;
        public Texture texture;

        public Rect GetScreenRect()
        {
            Vector3 p = transform.position, s = transform.localScale;
            float sw = s.x * Screen.width, sh = s.y * Screen.height;
            return new Rect(p.x * Screen.width + pixelInset.x - sw / 2, p.y * Screen.height + pixelInset.y - sh / 2,
                pixelInset.width + sw, pixelInset.height + sh);
        }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public int fontSize;
        public Vector2 pixelOffset;
        Material mat;
        public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public void PlayOneShot(AudioClip clip) { Debug.Log("Sound: " + (clip ? clip.name : "none")); }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        public static Camera main
        {
            get { return Host.Objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }
        /// <summary>
        /// This always gives an orthographic ray along +z from the camera's plane, while Unity also
        /// handles perspective cameras.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Ray(new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
                c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z), Vector3.forward);
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Transform transform { get { return collider.transform; } }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        /// <summary>
        /// Every collider is treated as a box from position and scale, ignoring rotation and the
        /// collider's own shape, unlike Unity.
        /// </summary>
        internal Vector3 min { get { return transform.position - Abs(transform.localScale) / 2; } }
        internal Vector3 max { get { return transform.position + Abs(transform.localScale) / 2; } }
        static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }

        internal bool Overlaps(Collider o)
        {
            Vector3 a = min, b = max, c = o.min, d = o.max;
            return a.x <= d.x && c.x <= b.x && a.y <= d.y && c.y <= b.y && a.z <= d.z && c.z <= b.z;
        }

        internal float? Hit(Ray r)
        {
            float near = 0, far = float.MaxValue;
            float[] o = { r.origin.x, r.origin.y, r.origin.z }, dir = { r.direction.x, r.direction.y, r.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dir[i]) < 1e-8f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return null;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : (float?)null;
        }
    }

    public static class Physics
    {
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders()
        {
            return Host.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled).ToList();
        }

        /// <summary>
        /// A ray that starts inside a box hits it at distance zero here, while Unity ignores
        /// colliders the ray starts inside.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit { distance = float.MaxValue };
            foreach (Collider c in Colliders())
            {
                float? d = c.Hit(ray);
                if (d.HasValue && d.Value < hit.distance) hit = new RaycastHit { collider = c, distance = d.Value };
            }
            return hit.collider != null;
        }

        /// <summary>Sends OnTriggerEnter once to both sides when a collider starts to overlap a trigger.</summary>
        internal static void Step()
        {
            // Only OnTriggerEnter is sent and neither side needs a Rigidbody, whereas Unity also
            // sends OnTriggerStay and OnTriggerExit and requires a Rigidbody.
            List<Collider> all = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            foreach (Collider t in all.Where(c => c.isTrigger))
                foreach (Collider o in all.Where(c => c.gameObject != t.gameObject && t.Overlaps(c)))
                {
                    now.Add((t, o));
                    if (touching.Contains((t, o))) continue;
                    foreach (MonoBehaviour b in t.gameObject.GetComponents<MonoBehaviour>().Where(b => b.enabled)) b.Call("OnTriggerEnter", new object[] { o });
                    foreach (MonoBehaviour b in o.gameObject.GetComponents<MonoBehaviour>().Where(b => b.enabled)) b.Call("OnTriggerEnter", new object[] { t });
                }
            touching.Clear();
            touching.UnionWith(now);
        }

        internal static void Clear() { touching.Clear(); }
    }

    public static class Gizmos
    {
        public static Color color;
        /// <summary>What has been drawn, one line a shape.</summary>
        public static readonly List<string> drawn = new List<string>();
        public static void DrawSphere(Vector3 center, float radius) { drawn.Add("sphere " + center + " r=" + radius + " " + color); }
        public static void DrawLine(Vector3 from, Vector3 to) { drawn.Add("line " + from + " -> " + to + " " + color); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class AndroidJavaObject : IDisposable
    {
        protected readonly string className;
        public AndroidJavaObject(string className) { this.className = className; }
        /// <summary>
        /// Nothing reaches Java here, and the call is only printed with its arguments in quotes.
        /// </summary>
        public void Call(string methodName, params object[] args) { Print(methodName, args); }
        public void CallStatic(string methodName, params object[] args) { Print(methodName, args); }
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
        {
            return (T)new AndroidJavaObject(className + "." + fieldName);
        }
        void Print(string methodName, object[] args)
        {
            Debug.Log("Android: " + className + "." + methodName + "(" + string.Join(", ", args.Select(a => "\"" + a + "\"")) + ")");
        }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
