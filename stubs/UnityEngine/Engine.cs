// Stand-in for the Unity engine (UnityEngine): the frame loop that Unity runs, with Time, Input,
// Screen, Application and Debug. `Engine` is the stand-in's own driver: the player program and the
// tests call it to run frames and feed input. Written from the scripts' calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Seconds a frame lasts.</summary>
        public static float FrameTime = 0.02f;
        /// <summary>Exceptions thrown by the scripts; logged and skipped, as Unity does.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly HashSet<GameObject> registered = new HashSet<GameObject>();
        static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool building, inFrame;
        internal static bool InFrame => inFrame;

        public static IEnumerable<GameObject> SceneObjects => objects.Where(g => !g.destroyed).ToList();

        /// <summary>Scene building: objects made until EndScene get their Awake together, in order.</summary>
        public static void BeginScene() => building = true;

        public static void EndScene()
        {
            building = false;
            foreach (var go in objects.ToList())
                if (go.transform.parent == null) AwakeTree(go);
        }

        internal static void Register(GameObject go)
        {
            AddTree(go);
            if (!building) AwakeTree(go);
        }

        static void AddTree(GameObject go)
        {
            if (registered.Add(go)) objects.Add(go);
            foreach (var child in go.transform.children) AddTree(child.gameObject);
        }

        internal static void AwakeTree(GameObject go)
        {
            if (building || go.isAsset || go.destroyed || !go.activeInHierarchy) return;
            if (!registered.Contains(go)) AddTree(go);
            if (!go.awoken)
            {
                go.awoken = true;
                foreach (var c in go.components.ToList()) Awake(c);
            }
            foreach (var child in go.transform.children.ToList()) AwakeTree(child.gameObject);
        }

        internal static void Awake(Component c)
        {
            if (c is EventSystems.EventSystem es) EventSystems.EventSystem.current = es;
            if (c is MonoBehaviour) Call(c, "Awake");
        }

        /// <summary>Calls a method with no parameters by name, private ones too, where there is one.</summary>
        internal static void Call(object target, string name, params object[] args)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                methods[(type, name)] = m;
            }
            if (m == null) return;
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        static readonly HashSet<string> reported = new HashSet<string>();

        /// <summary>Logs an exception of the scripts, each place once.</summary>
        internal static void Report(Exception e)
        {
            Errors.Add(e);
            // Each exception is printed only once per exception type and top stack line, though
            // every one is still added to Errors; the Unity console logs each occurrence.
            if (reported.Add(e.GetType().Name + e.StackTrace?.Split('\n')[0]))
                Console.Error.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float delay) => invokes.Add((target, method, Time.time + delay));
        internal static void CancelInvokes(MonoBehaviour target) => invokes.RemoveAll(i => ReferenceEquals(i.target, target));

        internal static void DestroyLater(Object obj, float delay)
        {
            if (obj is null) return;
            // Outside a frame (a UI press, a chat message) it goes at the end of the next one, as in Unity.
            destroys.Add((obj, Time.time + delay));
        }

        static void DestroyNow(Object obj)
        {
            if (obj is GameObject go) DestroyTree(go, true);
            else if (obj is Component c && !c.destroyed)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyTree(GameObject go, bool detach)
        {
            if (go.destroyed) return;
            foreach (var c in go.components.ToList())
                if (c is MonoBehaviour mb && go.awoken) Call(mb, "OnDestroy");
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            invokes.RemoveAll(i => i.target.gameObject == null || i.target.gameObject.destroyed);
            foreach (var child in go.transform.children.ToList()) DestroyTree(child.gameObject, false);
            if (detach) go.transform.SetParent(null, false);
            registered.Remove(go);
            objects.Remove(go);
        }

        /// <summary>Destroys every scene object at once (a scene change).</summary>
        public static void Clear()
        {
            foreach (var go in objects.ToList()) if (go.transform.parent == null) DestroyTree(go, true);
            objects.Clear();
            registered.Clear();
            invokes.Clear();
            destroys.Clear();
            Physics.Reset();
        }

        /// <summary>Runs one frame: Start, Update, due Invokes, animators, agents, triggers, Destroy.</summary>
        public static void Step()
        {
            inFrame = true;
            Time.Advance();
            Input.NextFrame();
            var live = objects.Where(g => !g.destroyed && g.activeInHierarchy).ToList();
            var behaviours = live.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var mb in behaviours)
                if (!mb.started && mb.Alive && mb.isActiveAndEnabled) { mb.started = true; Call(mb, "Start"); }
            foreach (var mb in behaviours)
                if (mb.started && mb.Alive && mb.isActiveAndEnabled) Call(mb, "Update");
            foreach (var due in invokes.Where(i => i.time <= Time.time + 1e-5f).ToList())
            {
                invokes.Remove(due);
                if (due.target.Alive) Call(due.target, due.method);
            }
            foreach (var a in live.SelectMany(g => g.components.OfType<Animator>()).ToList())
                if (a.Alive && a.isActiveAndEnabled) a.Update(Time.deltaTime);
            foreach (var n in live.SelectMany(g => g.components.OfType<NavMeshAgent>()).ToList())
                if (n.Alive && n.isActiveAndEnabled) n.Move(Time.deltaTime);
            Physics.Gravity(live);
            Physics.Triggers(objects.Where(g => !g.destroyed && g.activeInHierarchy).ToList());
            foreach (var d in destroys.Where(d => d.time <= Time.time + 1e-5f).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.obj);
            }
            inFrame = false;
            SceneManagement.SceneManager.LoadPending();
        }

        /// <summary>Runs frames for the given number of seconds.</summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames; i++) Step();
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        internal static void Advance()
        {
            // The frame time is fixed at FrameTime, 0.02 s at timeScale 1, however long a frame
            // really takes; in Unity, deltaTime is the measured time of the last frame, scaled by
            // timeScale.
            deltaTime = Engine.FrameTime * timeScale;
            time += deltaTime;
        }
    }

    public enum TouchPhase { Began, Ended }

    public struct Touch
    {
        public TouchPhase phase { get; internal set; }
        public Vector2 position { get; internal set; }
    }

    /// <summary>
    /// Only ten keys exist here; Unity's KeyCode covers the whole keyboard, mouse and joysticks.
    /// </summary>
    public enum KeyCode { F, G, H, I, J, K, L, R, T, U }

    /// <summary>Touches, mouse position and keys, set by the player through Tap and HoldKey.</summary>
    public static class Input
    {
        static readonly Queue<TouchPhase> pending = new Queue<TouchPhase>();
        static readonly Dictionary<KeyCode, float> keys = new Dictionary<KeyCode, float>();
        static Touch? current;

        public static Vector3 mousePosition { get; set; }
        /// <summary>
        /// At most one touch exists at a time, and GetTouch ignores its index; Unity tracks many
        /// fingers at once.
        /// </summary>
        public static int touchCount => current.HasValue ? 1 : 0;
        public static Touch GetTouch(int index) => current.Value;
        public static bool GetKey(KeyCode key) => keys.TryGetValue(key, out float until) && Time.time <= until + 1e-5f;

        /// <summary>A finger down at a screen point on the next frame and up on the one after.</summary>
        public static void Tap(float x, float y)
        {
            mousePosition = new Vector3(x, y, 0);
            pending.Enqueue(TouchPhase.Began);
            pending.Enqueue(TouchPhase.Ended);
        }

        /// <summary>Holds a key for the given seconds from now.</summary>
        public static void HoldKey(KeyCode key, float seconds) => keys[key] = Time.time + seconds;

        internal static void NextFrame()
        {
            current = pending.Count > 0 ? new Touch { phase = pending.Dequeue(), position = mousePosition } : (Touch?)null;
        }
    }

    public enum ScreenOrientation { Portrait, LandscapeLeft }

    public static class Screen
    {
        static ScreenOrientation current = ScreenOrientation.LandscapeLeft;
        public static ScreenOrientation orientation { get => current; set => current = value; }
        /// <summary>
        /// The screen size is fixed at 1920 by 1080, swapped for Portrait; in Unity, Screen.width
        /// and height report the real window or display.
        /// </summary>
        public static int width => current == ScreenOrientation.Portrait ? 1080 : 1920;
        public static int height => current == ScreenOrientation.Portrait ? 1920 : 1080;
    }

    public static class Application
    {
        /// <summary>The GAME_DATA_PATH setting, else a folder in the user's local data.</summary>
        public static string persistentDataPath { get; set; } = Environment.GetEnvironmentVariable("GAME_DATA_PATH")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");
    }

    public static class Debug
    {
        public static bool Quiet;
        public static void Log(object message) { if (!Quiet) Console.WriteLine(message); }
    }
}
