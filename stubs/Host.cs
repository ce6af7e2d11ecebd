// Not Unity's: the host side of the UnityEngine stand-in. It registers scene builders by name, loads
// one, runs frames (Awake, Start, FixedUpdate, triggers, Update, invokes and coroutines) and feeds
// each frame's input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public static class Host
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static string pendingScene;
        static bool releaseNext;

        /// <summary>The name the current scene was loaded under.</summary>
        public static string Scene { get; private set; }
        /// <summary>When set, an exception thrown by a script stops the run instead of being printed.</summary>
        public static bool Rethrow;

        public static void Register(string name, Action build) { scenes[name] = build; }
        public static bool HasScene(string name) { return name != null && scenes.ContainsKey(name); }

        internal static void Report(Exception e)
        {
            // Unity logs a script's exception and keeps running; this host does the same by
            // printing it, unless Rethrow is set.
            if (Rethrow) throw new Exception("script error: " + e.Message, e);
            Console.WriteLine("Exception: " + e);
        }

        public static void Load(string name)
        {
            if (!HasScene(name))
            {
                Debug.LogError("Level '" + name + "' couldn't be loaded because it is not a scene of this build.");
                return;
            }
            foreach (GameObject g in Objects.ToList()) Object.Destroy(g);
            Objects.Clear();
            Physics.Clear();
            Scene = name;
            Console.WriteLine("Scene: " + name);
            scenes[name]();
        }

        /// <summary>Runs one frame with the input set for it, then clears that input.</summary>
        public static void Frame()
        {
            Time.time += Time.deltaTime;
            List<MonoBehaviour> all = Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
            Func<MonoBehaviour, bool> live = b => b && b.gameObject.activeInHierarchy && b.enabled;
            // Awake runs at the start of the next frame for each object that is active by then.
            // Unity calls it when the component is added or its scene loads, so here a scene
            // builder's field assignments are already in place when Awake runs.
            foreach (MonoBehaviour b in all.Where(b => !b.awoken && b && b.gameObject.activeInHierarchy)) { b.awoken = true; b.Call("Awake", null); }
            foreach (MonoBehaviour b in all.Where(b => !b.started && live(b))) { b.started = true; b.Call("Start", null); }
            // FixedUpdate runs exactly once per frame, just before Physics.Step. Unity runs it on
            // a fixed timestep, which can call it zero or several times in one frame.
            foreach (MonoBehaviour b in all.Where(b => b.started && live(b))) b.Call("FixedUpdate", null);
            Physics.Step();
            foreach (MonoBehaviour b in all.Where(b => b.started && live(b))) b.Call("Update", null);
            foreach (MonoBehaviour b in all.Where(b => b && b.gameObject.activeInHierarchy)) b.RunTimers();

            Input.down = false;
            Input.up = releaseNext;
            releaseNext = false;
            Input.key = KeyCode.None;
            if (pendingScene != null)
            {
                string next = pendingScene;
                pendingScene = null;
                Load(next);
            }
        }

        public static void Wait(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--) Frame();
        }

        /// <summary>A touch and mouse press at pixel x,y (bottom-left origin) for one frame, released the next.</summary>
        public static void Tap(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.down = true;
            releaseNext = true;
            Frame();
            Frame();
        }

        public static void Key(KeyCode key)
        {
            Input.key = key;
            Frame();
        }

        /// <summary>What is on screen now.</summary>
        public static string Look()
        {
            var s = new StringBuilder();
            foreach (GameObject g in Objects.Where(g => g.activeInHierarchy))
            {
                GUITexture t = g.GetComponent<GUITexture>();
                Rect rc = t != null ? t.GetScreenRect() : default(Rect);
                bool onScreen = rc.x < Screen.width && rc.x + rc.width > 0 && rc.y < Screen.height && rc.y + rc.height > 0;
                if (t != null && t.enabled && t.color.a > 0.001f && onScreen)
                    s.AppendLine(string.Format("texture {0} {1} alpha {2:0.##}", g.name, rc, t.color.a));
                GUIText x = g.GetComponent<GUIText>();
                if (x != null && x.enabled && x.material.color.a > 0.001f)
                    s.AppendLine(string.Format("text {0} \"{1}\" alpha {2:0.##}", g.name, x.text, x.material.color.a));
                TextMesh m = g.GetComponent<TextMesh>();
                if (m != null) s.AppendLine(string.Format("text {0} \"{1}\"", g.name, m.text));
                Renderer r = g.GetComponent<Renderer>();
                if (r != null && r.enabled) s.AppendLine(string.Format("object {0} at {1}", g.name, g.transform.position));
            }
            return s.ToString();
        }
    }
}
