// Stand-in for the Unity player loop: scenes, frames, messages, coroutines, destruction and the
// input that the console host feeds in. Not part of Unity's API; host/ and tests/ drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Engine
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static bool building;
        internal static string pendingScene;
        static float fixedAcc;
        public static float FrameTime = 1f / 30f;
        public static TextWriter Log = Console.Out;

        public static IEnumerable<GameObject> SceneObjects { get { return all.Where(g => g.InScene).ToList(); } }
        public static void RegisterScene(string name, Action build) { scenes[name] = build; }
        public static void AddResource(string path, Object asset) { resources[path] = asset; }
        public static GameObject Prefab(string name) { var g = new GameObject(name); g.prefab = true; return g; }

        public static void Boot(string scene) { pendingScene = scene; LoadPending(); }

        static void LoadPending()
        {
            string name = pendingScene; pendingScene = null;
            if (!scenes.TryGetValue(name, out Action build)) { Debug.LogError("Scene '" + name + "' is not registered"); return; }
            foreach (GameObject g in SceneObjects.Where(g => !g.transform.root.gameObject.persistent)) DestroyNow(g);
            Application.loadedLevelName = name;
            Build(build);
        }

        public static void Build(Action build)
        {
            building = true;
            try { build(); } finally { building = false; }
            foreach (GameObject g in SceneObjects.Where(g => g.transform.parent == null && g.Live)) Activate(g);
        }

        public static void Step()
        {
            if (pendingScene != null) LoadPending();
            float dt = FrameTime * Time.timeScale;
            Time.realtimeSinceStartup += FrameTime;
            Time.unscaledDeltaTime = FrameTime;
            Time.frameCount++;
            foreach (MonoBehaviour m in Behaviours()) if (!m.started && m.awoken && m.enabled) { m.started = true; if (Call(m, "Start") is IEnumerator e) Start(m, e, "Start"); }
            fixedAcc += dt;
            Time.inFixed = true;
            while (fixedAcc >= Time.fixedDeltaTime && Time.timeScale > 0)
            {
                fixedAcc -= Time.fixedDeltaTime;
                Time.fixedTime += Time.fixedDeltaTime;
                Each("FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
            }
            Time.inFixed = false;
            Time.deltaTime = dt;
            Time.time += dt;
            Each("Update");
            foreach (Coroutine c in routines.ToList()) c.Tick();
            foreach (Animation a in Components<Animation>()) a.Tick(dt);
            Each("LateUpdate");
            Each("OnGUI");
            foreach (var d in doomed.Where(d => d.Value <= Time.time).ToList()) { doomed.Remove(d); DestroyNow(d.Key); }
            Input.EndFrame();
        }

        public static void Wait(float seconds) { for (float t = 0; t < seconds - 1e-4f; t += FrameTime) Step(); }

        public static bool Tap(string name)
        {
            GameObject g = SceneObjects.FirstOrDefault(o => o.name == name && o.activeInHierarchy && o.GetComponents<Collider>().Any(c => c.enabled));
            if (!g) return false;
            Camera cam = Camera.main;
            if (cam) Input.mousePosition = cam.WorldToScreenPoint(g.transform.position);
            Input.Press(KeyCode.Mouse0);
            Send(g, "OnMouseDown", null);
            Step();
            if (g) Send(g, "OnMouseUp", null);
            Step();
            return true;
        }
        // down in one frame and up in the next; a third lets a scene that the key loads come in
        public static void Key(KeyCode k) { Input.Press(k); Step(); Input.Release(k); Step(); Step(); }
        public static void Fire() { Key(KeyCode.Mouse0); }

        public static void Reset()
        {
            foreach (GameObject g in all.ToList()) DestroyNow(g);
            all.Clear(); scenes.Clear(); doomed.Clear(); resources.Clear(); routines.Clear();
            pendingScene = null; fixedAcc = 0;
            Time.Reset(); Input.EndFrame(); Input.EndFrame(); PlayerPrefs.Reload(); Physics.Reset(); AudioSource.played.Clear();
            Application.loadedLevelName = "";
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (GameObject g in all.ToList())
                if (g.Live) foreach (Component c in g.components.ToList()) if (c is MonoBehaviour m && !m.destroyed) yield return m;
        }
        internal static IEnumerable<T> Components<T>() where T : Component
        {
            foreach (GameObject g in all.ToList()) if (g.Live) foreach (Component c in g.components.ToList()) if (c is T t && !c.destroyed) yield return t;
        }
        static void Each(string message)
        {
            foreach (MonoBehaviour m in Behaviours()) if (m.enabled && m.started && m.gameObject.Live && !m.destroyed) Call(m, message);
        }

        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            string key = type.FullName + ":" + name + ":" + args;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= args).OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
            return methods[key] = found;
        }

        internal static object Call(MonoBehaviour m, string name, object arg = null, bool hasArg = false)
        {
            MethodInfo mi = FindMethod(m.GetType(), name, hasArg ? 1 : 0);
            if (mi == null) return null;
            try { return mi.Invoke(m, mi.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (TargetInvocationException e) { Debug.LogError(m.GetType().Name + "." + name + ": " + e.InnerException); return null; }
        }

        internal static bool Send(GameObject g, string name, object arg)
        {
            bool any = false;
            foreach (Component c in g.components.ToList())
                if (c is MonoBehaviour m && !m.destroyed && FindMethod(m.GetType(), name, 1) != null) { any = true; Call(m, name, arg, true); }
            return any;
        }

        internal static readonly HashSet<GameObject> changing = new HashSet<GameObject>();
        internal static void Activate(GameObject root)
        {
            changing.Add(root);
            try { ActivateTree(root); } finally { changing.Remove(root); }
        }
        static void ActivateTree(GameObject root)
        {
            foreach (Transform t in root.transform.Walk())
            {
                if (!t.gameObject.Live) continue;
                foreach (Component c in t.gameObject.components.ToList())
                {
                    if (!(c is MonoBehaviour m) || m.destroyed || !t.gameObject.Live) continue;
                    if (!m.awoken) { m.awoken = true; Call(m, "Awake"); }
                    if (m.enabled && !m.onEnabled && t.gameObject.Live) { m.onEnabled = true; Call(m, "OnEnable"); }
                }
            }
        }

        internal static void Deactivate(GameObject root)
        {
            changing.Add(root);
            try
            {
                foreach (Transform t in root.transform.Walk())
                    foreach (Component c in t.gameObject.components.ToList())
                        if (c is MonoBehaviour m && m.onEnabled && !t.gameObject.Live) { m.onEnabled = false; Call(m, "OnDisable"); m.StopAllCoroutines(); }
            }
            finally { changing.Remove(root); }
        }

        internal static void QueueDestroy(Object o, float t) { doomed.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }

        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject g)
            {
                foreach (Transform t in g.transform.Walk().Reverse().ToList())
                {
                    bool live = t.gameObject.Live;
                    foreach (Component c in t.gameObject.components.ToList()) DestroyComponent(c, live);
                    t.gameObject.destroyed = true;
                    all.Remove(t.gameObject);
                }
                g.transform.parent?.children.Remove(g.transform);
            }
            else if (o is Component c) { if (c is Transform) DestroyNow(c.gameObject); else { DestroyComponent(c, c.gameObject.Live); c.gameObject.components.Remove(c); } }
            else o.destroyed = true;
        }

        static void DestroyComponent(Component c, bool live)
        {
            if (c is MonoBehaviour m)
            {
                m.StopAllCoroutines();
                if (m.onEnabled) { m.onEnabled = false; Call(m, "OnDisable"); }
                if (m.awoken) Call(m, "OnDestroy");
            }
            c.destroyed = true;
        }

        internal static Type FindType(string name)
        {
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null);
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator e, string name)
        {
            var c = new Coroutine(owner, e, name);
            owner.routines.Add(c);
            routines.Add(c);
            c.Tick();
            return c;
        }

        internal static IEnumerator Later(MonoBehaviour m, string method, float time)
        {
            yield return new WaitForSeconds(time);
            Call(m, method);
        }
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    /// <summary>
    /// Tick has no case for this, so a coroutine yielding it resumes at the next frame's pass after
    /// Update, while Unity resumes it at the end of the same frame.
    /// </summary>
    public class WaitForEndOfFrame : YieldInstruction { }
    /// <summary>
    /// Tick has no case for this either, so the coroutine resumes after the next frame's Update
    /// whether or not a fixed step ran, unlike Unity, which resumes it after the next FixedUpdate.
    /// </summary>
    public class WaitForFixedUpdate : YieldInstruction { }
    public class AsyncOperation : YieldInstruction
    {
        internal bool done;
        public bool isDone { get { return done; } }
        /// <summary>
        /// progress is only 0 or 1 here, while Unity reports values in between as a load advances.
        /// </summary>
        public float progress { get { return done ? 1 : 0; } }
        public bool allowSceneActivation = true;
    }

    public class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal readonly string methodName;
        object waiting;
        float until;
        internal bool finished;

        internal Coroutine(MonoBehaviour owner, IEnumerator e, string name) { this.owner = owner; stack.Push(e); methodName = name; }
        internal bool Has(IEnumerator e) { return stack.Contains(e); }
        internal void Stop() { finished = true; owner.routines.Remove(this); Engine.routines.Remove(this); }

        int frame = -1;
        internal void Tick()
        {
            if (finished || frame == Time.frameCount) return;
            frame = Time.frameCount;
            if (!owner || !owner.gameObject.Live) { Stop(); return; }
            if (waiting is WaitForSeconds && Time.time < until) return;
            if (waiting is Coroutine c && !c.finished) return;
            if (waiting is AsyncOperation a && !a.done) return;
            while (stack.Count > 0)
            {
                IEnumerator e = stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Debug.LogError("Coroutine " + methodName + ": " + ex); Stop(); return; }
                if (finished) return;
                if (!more) { stack.Pop(); continue; }
                waiting = e.Current;
                if (waiting is IEnumerator inner) { stack.Push(inner); continue; }
                if (waiting is WaitForSeconds w) until = Time.time + w.seconds;
                if (waiting is Coroutine wc && wc.finished) continue;
                if (waiting is AsyncOperation wa && wa.done) { waiting = null; }
                return;
            }
            Stop();
        }
    }
}
