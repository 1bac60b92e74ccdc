// Stand-in for the Unity engine's own player (not a Unity API): the host registers level and prefab builders, steps
// the player loop frame by frame and feeds input; it also keeps the scene's objects, timers and queues.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<(Object obj, double time)> delayed = new List<(Object, double)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, double due, float rate, long id)> invokes = new List<(MonoBehaviour, string, double, float, long)>();
        internal static readonly List<(string name, Action build)> levels = new List<(string, Action)>();
        internal static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        internal static int assetMode, defer, fixedSteps, pendingLevel = -1;
        internal static long invokeIds;
        internal static bool endOfFrame;
        internal static AsyncOperation pendingAsync;

        public static void RegisterLevel(string name, Action build)
        {
            int i = LevelIndex(name);
            if (i >= 0) levels[i] = (name, build);
            else levels.Add((name, build));
        }
        public static void RegisterPrefab(string path, Func<GameObject> build) { prefabs[path] = build; }
        public static GameObject Prefab(Func<GameObject> build)
        {
            assetMode++;
            try { return build(); } finally { assetMode--; }
        }

        public static void Touch(Vector2 screenPos)
        {
            Input.Push(true, screenPos, TouchPhase.Began, Vector2.zero, null);
            Input.Push(false, screenPos, TouchPhase.Ended, Vector2.zero, null);
        }
        public static void Drag(Vector2 from, Vector2 to, int frames)
        {
            frames = Math.Max(1, frames);
            Input.Push(true, from, TouchPhase.Began, Vector2.zero, null);
            Vector2 last = from;
            for (int i = 1; i <= frames; i++) {
                Vector2 p = Vector2.Lerp(from, to, (float)i / frames);
                Input.Push(true, p, TouchPhase.Moved, p - last, null);
                last = p;
            }
            Input.Push(false, to, TouchPhase.Ended, Vector2.zero, null);
        }
        public static void PressKey(KeyCode key) { Input.Push(false, null, null, Vector2.zero, key); }

        public static void Run(float seconds, float dt = 1f / 30f)
        {
            for (double t = 0; t < seconds - 1e-6; t += dt) Frame(dt);
        }

        public static void Frame(float dt = 1f / 30f)
        {
            Time.Advance(dt);
            Input.Advance();
            // Async loads jump to 0.9 progress on their first frame and finish on the next frame
            // where scene activation is allowed; in Unity, progress rises as the level actually
            // loads over several frames.
            if (pendingAsync != null) {
                AsyncOperation op = pendingAsync;
                if (op.progress < 0.9f) op.progress = 0.9f;
                else if (op.allowSceneActivation) {
                    pendingAsync = null;
                    Load(op.level);
                    op.progress = 1f;
                    op.isDone = true;
                }
            }
            if (pendingLevel >= 0) {
                int l = pendingLevel;
                pendingLevel = -1;
                Load(l);
            }
            for (bool any = true; any;) {
                any = false;
                foreach (MonoBehaviour m in Behaviours(true))
                    if (m.awoken && !m.started && Running(m)) { m.started = true; m.Message("Start"); any = true; }
            }
            // Fixed steps repeat until the fixed clock catches up with the frame clock, with no
            // cap; Unity limits how much fixed time one frame may catch up through
            // Time.maximumDeltaTime.
            while (Time.fixedNow + Time.fixedDeltaTime <= Time.now) {
                Time.fixedNow += Time.fixedDeltaTime;
                fixedSteps++;
                float saved = Time.dt;
                Time.dt = Time.fixedDeltaTime;
                Send("FixedUpdate");
                Resume(1);
                Time.dt = saved;
            }
            Send("Update");
            Resume(0);
            RunInvokes();
            foreach (GameObject g in objects.ToArray()) {
                if (g.destroyed || !g.activeInHierarchy) continue;
                foreach (Component c in g.components.ToArray())
                    if (!(c is MonoBehaviour) && !c.destroyed && (!(c is Behaviour b) || b.enabledFlag)) {
                        try { c.EngineUpdate(); } catch (Exception e) { Report(e, c.GetType().Name + ".Update"); }
                    }
            }
            Send("LateUpdate");
            foreach (Camera c in Camera.allCameras.OrderBy(k => k.depth)) c.Render();
            endOfFrame = true;
            Resume(2);
            endOfFrame = false;
            foreach ((Object obj, double time) d in delayed.ToArray())
                if (d.time <= Time.now) { delayed.Remove(d); destroyQueue.Add(d.obj); }
            // Queued destroys are carried out here, after the cameras have rendered; Unity carries
            // out Destroy after the update loop but before rendering, so an object destroyed there
            // is not drawn that frame.
            while (destroyQueue.Count > 0) {
                Object o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                DestroyNow(o);
            }
            coroutines.RemoveAll(c => c.done);
        }

        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray()) if (g.transform.parentT is null) DestroyNow(g);
            foreach (GameObject g in objects) g.destroyed = true;
            objects.Clear();
            destroyQueue.Clear();
            delayed.Clear();
            coroutines.Clear();
            invokes.Clear();
            assets.Clear();
            assetMode = defer = 0;
            pendingLevel = -1;
            pendingAsync = null;
            Time.Reset();
            Input.Reset();
            Application.loadedLevelName = "";
            Application.loadedLevel = -1;
            PlayerPrefs.Reload();
        }

        internal static int LevelIndex(string name) { return levels.FindIndex(l => l.name == name); }

        static void Load(int index)
        {
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && g.transform.parentT is null && !g.keep) DestroyNow(g);
            Application.loadedLevelName = levels[index].name;
            Application.loadedLevel = index;
            defer++;
            try { levels[index].build(); } finally { defer--; }
            foreach (GameObject g in objects.ToArray()) if (g.transform.parentT is null) Activate(g);
            foreach (MonoBehaviour m in Behaviours(false))
                if (!m.destroyed && m.go.activeInHierarchy) m.Message("OnLevelWasLoaded", true, index);
            Time.sinceLoad = 0;
        }

        static List<MonoBehaviour> Behaviours(bool enabledOnly)
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is MonoBehaviour m && (m.enabledFlag || !enabledOnly)) list.Add(m);
            return list;
        }
        static bool Running(MonoBehaviour m) { return !m.destroyed && m.enabledFlag && m.go.activeInHierarchy; }
        static void Send(string message)
        {
            foreach (MonoBehaviour m in Behaviours(true))
                if (m.started && Running(m)) m.Message(message);
        }
        static void Resume(int phase)
        {
            foreach (Coroutine c in coroutines.ToArray()) if (c.Ready(phase)) c.Step();
        }
        static void RunInvokes()
        {
            foreach (var inv in invokes.ToArray()) {
                var cur = inv;
                while (invokes.Contains(cur) && cur.due <= Time.now) {
                    int i = invokes.IndexOf(cur);
                    if (cur.owner.destroyed) { invokes.RemoveAt(i); break; }
                    if (cur.rate > 0f) invokes[i] = cur = (cur.owner, cur.method, cur.due + cur.rate, cur.rate, cur.id);
                    else invokes.RemoveAt(i);
                    cur.owner.Message(cur.method);
                }
            }
        }

        internal static bool Live(GameObject g) { return !g.isAsset && defer == 0 && !g.destroyed && g.activeInHierarchy; }

        internal static void Activate(GameObject g)
        {
            if (!Live(g)) return;
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour m && !m.destroyed) {
                    m.Wake();
                    if (!Live(g)) return;
                } else if (c is AudioSource a && a.enabled) a.Play();
            foreach (Transform t in g.transform.children.ToArray()) Activate(t.go);
        }
        internal static void Deactivate(GameObject g)
        {
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour m) { m.Disable(); StopRoutines(m, null, null); }
            foreach (Transform t in g.transform.children.ToArray()) Deactivate(t.go);
        }

        internal static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject g) {
                Transform p = g.transform.parentT;
                DestroyTree(g);
                if (!(p is null)) p.children.Remove(g.transform);
            } else if (o is Transform) {
                Debug.LogError("Destroying the transform component is not allowed.");
            } else if (o is Component c) {
                DestroyComponent(c);
                c.go.components.Remove(c);
            } else o.destroyed = true;
        }
        static void DestroyTree(GameObject g)
        {
            foreach (Component c in g.components.ToArray()) DestroyComponent(c);
            foreach (Transform t in g.transform.children.ToArray()) DestroyTree(t.go);
            g.destroyed = true;
            objects.Remove(g);
        }
        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour m && !m.destroyed) {
                m.Disable();
                StopRoutines(m, null, null);
                invokes.RemoveAll(i => ReferenceEquals(i.owner, m));
                if (m.awoken) m.Message("OnDestroy");
            }
            c.destroyed = true;
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, System.Collections.IEnumerator routine, string byName, string label)
        {
            if (!owner.go.activeInHierarchy) {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(owner, routine, byName, label);
            coroutines.Add(c);
            c.Step();
            return c;
        }
        internal static void StopRoutines(MonoBehaviour owner, string byName, System.Collections.IEnumerator routine)
        {
            foreach (Coroutine c in coroutines)
                if (ReferenceEquals(c.owner, owner) && (byName == null && routine == null || byName != null && c.byName == byName
                    || routine != null && ReferenceEquals(c.root, routine))) c.done = true;
        }

        internal static void Report(Exception e, string where)
        {
            Debug.LogError(e.Message + " (" + where + ")");
            string st = e.StackTrace;
            if (!string.IsNullOrEmpty(st)) Console.Out.WriteLine(st.Split('\n')[0].TrimEnd());
        }

        internal static Type FindType(string name)
        {
            lock (types) {
                if (types.TryGetValue(name, out Type found)) return found;
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
                    Type[] all;
                    try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types; }
                    foreach (Type t in all)
                        if (t != null && t.Name == name && typeof(Component).IsAssignableFrom(t)) return types[name] = t;
                }
                return null;
            }
        }
    }
}
