// The engine stand-in's heart: the scenes' objects and the frame loop that the host (stubs/Player)
// drives, calling the scripts' Awake, OnEnable, Start, Update, LateUpdate, OnDisable and OnDestroy,
// coroutines and Invoke as Unity's player does. Not a Unity API: the host's entry point.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Behaviour> behaviours = new List<Behaviour>();
        static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
        static readonly ConcurrentQueue<Action> mainThread = new ConcurrentQueue<Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal static Scene ActiveScene = new Scene("Untitled", 1);
        internal static readonly Scene DontDestroyScene = new Scene("DontDestroyOnLoad", 0);
        static int _sceneHandle = 1;

        /// <summary>Builds a scene's objects by name; false when the host has no such scene.</summary>
        public static Func<string, bool> SceneBuilder = name => false;
        /// <summary>Set when the app calls Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }
        /// <summary>Per-frame work of engine parts and plug-ins (animators, tweens), run after Update.</summary>
        public static event Action OnFrame;

        /// <summary>Runs an action on the main thread at the next frame (UnitySendMessage, network callbacks).</summary>
        public static void Post(Action action) { mainThread.Enqueue(action); }

        internal static IEnumerable<GameObject> AllObjects()
        {
            return roots.ToList().SelectMany(r => r.transform.Walk()).Select(t => t.gameObject).Where(g => !g.destroyed);
        }
        /// <summary>The root objects of the loaded scenes, DontDestroyOnLoad ones included.</summary>
        public static IReadOnlyList<GameObject> Roots { get { return roots.Where(r => !r.destroyed).ToList(); } }

        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name, args), out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            return methods[(type, name, args)] = m;
        }

        /// <summary>Calls a script's message method if it has one, logging what it throws; true if it has it.</summary>
        internal static bool CallMessage(Behaviour b, string name, object arg)
        {
            MethodInfo m = arg == null ? FindMethod(b.GetType(), name, 0) : null;
            object[] args = null;
            if (m == null) { m = FindMethod(b.GetType(), name, 1); args = new[] { arg }; }
            if (m == null) return false;
            try
            {
                object r = m.Invoke(b, args);
                // Any message method that returns an IEnumerator is started as a coroutine here,
                // Awake and Update included, when the object is active; Unity runs only certain
                // messages, such as Start, as coroutines.
                if (r is System.Collections.IEnumerator e && b is MonoBehaviour mb && b.gameObject.activeInHierarchy) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }

        internal static void SetEnabledState(Behaviour b, bool on)
        {
            if (b.onEnabled == on) return;
            b.onEnabled = on;
            CallMessage(b, on ? "OnEnable" : "OnDisable", null);
        }

        /// <summary>Awake and OnEnable for the scripts of an object and its children that are now active.</summary>
        internal static void Awaken(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            var list = go.transform.Walk().Where(t => t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.components).OfType<Behaviour>().ToList();
            foreach (Behaviour b in list)
            {
                if (b.destroyed || !b.gameObject.activeInHierarchy) continue;
                if (!b.awoken)
                {
                    b.awoken = true;
                    behaviours.Add(b);
                    CallMessage(b, "Awake", null);
                }
                if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) SetEnabledState(b, true);
            }
        }

        /// <summary>OnDisable for the scripts of an object that became inactive; their coroutines stop.</summary>
        internal static void Deactivate(GameObject go)
        {
            foreach (Behaviour b in go.transform.Walk().SelectMany(t => t.gameObject.components).OfType<Behaviour>().ToList())
            {
                if (b is MonoBehaviour m) m.StopAllCoroutines();
                SetEnabledState(b, false);
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay) { destroyQueue.Add((obj, Time.time + delay)); }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) Deactivate(go);
                foreach (Transform t in go.transform.Walk().Reverse())
                    foreach (Component c in t.gameObject.components.ToList()) DestroyComponent(c);
                foreach (Transform t in go.transform.Walk()) t.gameObject.destroyed = true;
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                roots.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                if (c is Behaviour b && b.gameObject.activeInHierarchy) SetEnabledState(b, false);
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour m) { m.StopAllCoroutines(); m.CancelInvoke(); }
            if (c is Behaviour d && d.awoken) CallMessage(d, "OnDestroy", null);
            c.destroyed = true;
            if (c is Behaviour b) behaviours.Remove(b);
        }

        static List<Behaviour> Running()
        {
            return behaviours.Where(b => !b.destroyed && b.isActiveAndEnabled).ToList();
        }

        /// <summary>One frame of the player loop.</summary>
        public static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            Input.BeginFrame();
            while (mainThread.TryDequeue(out Action a)) Guard(a);
            foreach (Behaviour b in Running())
                if (!b.started && b.isActiveAndEnabled) { b.started = true; CallMessage(b, "Start", null); }
            List<Behaviour> run = Running().Where(b => b.started).ToList();
            // FixedUpdate runs exactly once per frame, just before Update, whereas Unity runs it
            // on a fixed timestep, zero or more times per frame depending on elapsed time.
            foreach (Behaviour b in run) { CallIfLive(b, "FixedUpdate"); Resume(b, Coroutine.Phase.Fixed); }
            foreach (Behaviour b in run) CallIfLive(b, "Update");
            foreach (MonoBehaviour b in behaviours.OfType<MonoBehaviour>().ToList()) RunInvokes(b);
            foreach (Behaviour b in Running()) Resume(b, Coroutine.Phase.Frame);
            Guard(() => OnFrame?.Invoke());
            foreach (Behaviour b in Running().Where(b => b.started)) CallIfLive(b, "LateUpdate");
            // OnGUI is called once per frame, and GUI.Pressed is cleared right after it. Unity
            // calls OnGUI several times per frame, once for layout and repaint and once for each
            // input event.
            foreach (Behaviour b in Running().Where(b => b.started)) CallIfLive(b, "OnGUI");
            GUI.Pressed = null;
            SceneManager.FinishLoads();
            foreach (Behaviour b in Running()) Resume(b, Coroutine.Phase.EndOfFrame);
            foreach (var d in destroyQueue.Where(d => d.at <= Time.time).ToList())
            {
                destroyQueue.Remove(d);
                DestroyNow(d.obj);
            }
            Input.EndFrame();
        }

        static void Guard(Action a)
        {
            try { a(); } catch (Exception e) { Debug.LogException(e); }
        }
        static void CallIfLive(Behaviour b, string name) { if (!b.destroyed && b.isActiveAndEnabled) CallMessage(b, name, null); }
        static void Resume(Behaviour b, Coroutine.Phase phase)
        {
            if (b is MonoBehaviour m) foreach (Coroutine c in m.coroutines.ToList()) if (!m.destroyed) c.Resume(phase);
        }
        static void RunInvokes(MonoBehaviour b)
        {
            foreach (Invocation i in b.invokes.ToList())
            {
                if (b.destroyed || i.due > Time.time || !b.invokes.Contains(i)) continue;
                if (i.repeat < 0) b.invokes.Remove(i); else i.due += Math.Max(i.repeat, 0.0001f);
                CallMessage(b, i.method, null);
            }
        }

        /// <summary>Unloads the scene objects (not DontDestroyOnLoad ones) and builds the named scene.</summary>
        internal static void LoadScene(string name)
        {
            foreach (GameObject r in roots.ToList())
                if (r.scene != DontDestroyScene) DestroyNow(r);
            ActiveScene = new Scene(name, ++_sceneHandle);
            if (!SceneBuilder(name)) Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
        }

        /// <summary>Ends the run: every object is destroyed, as when the player closes.</summary>
        public static void Shutdown()
        {
            // Runs only the OnDisable and OnDestroy path of DestroyNow for each root.
            // OnApplicationQuit, which Unity sends to scripts before the player closes, is not
            // called here.
            foreach (GameObject r in roots.ToList()) Guard(() => DestroyNow(r));
        }
    }
}
