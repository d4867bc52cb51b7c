// Stand-in for Unity's engine: the frame loop that the host drives, and the messages it sends by name.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Holds the scene's objects, scripts, timers, coroutines and pending destroys in static lists,
    /// and Step takes them through one frame in a fixed order. Awaken wakes scripts once no scene
    /// is loading, and Call finds message methods by name through reflection, caching each lookup.
    /// </summary>
    public static class EngineLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        // While above 0, Awake waits: a scene or a copy is complete before its scripts wake up.
        internal static int loading;
        // Audio hooks itself in here.
        internal static System.Action audioStep;

        internal class Timer { public MonoBehaviour owner; public string method; public float due, repeat; }

        public static IEnumerable<GameObject> AllObjects { get { return objects; } }

        public static void BeginScene() { loading++; }
        public static void EndScene()
        {
            loading--;
            foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) Awaken(go);
        }

        // Removes every object, as loading another scene does.
        public static void Clear()
        {
            foreach (GameObject go in objects.ToArray()) Kill(go);
            objects.Clear(); behaviours.Clear(); timers.Clear(); coroutines.Clear(); destroys.Clear();
        }

        // Runs one frame: Start, FixedUpdate and triggers, Update, timers and coroutines, LateUpdate, then destroys.
        public static void Step(float dt)
        {
            Time.Advance(dt);
            RunStarts();
            // FixedUpdate and physics run once per Step whatever dt is, whereas Unity runs them
            // zero or more times a frame by its fixed timestep.
            Each("FixedUpdate");
            Physics.Simulate();
            RunStarts();
            Each("Update");
            RunTimers();
            RunCoroutines();
            audioStep?.Invoke();
            Each("LateUpdate");
            RunDestroys();
            Input.EndFrame();
            SceneManagement.SceneManager.LoadPending();
        }

        internal static void Awaken(GameObject go)
        {
            if (loading > 0 || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour m) Awaken(m);
            foreach (Transform child in go.transform.children.ToArray()) Awaken(child.gameObject);
        }

        internal static void Awaken(Behaviour b)
        {
            if (loading > 0 || !(b is MonoBehaviour m) || !m.gameObject.activeInHierarchy || m.destroyed) return;
            if (!m.awoken) { m.awoken = true; Call(m, "Awake", null, false); }
            if (m.enabled && m.gameObject.activeInHierarchy) Call(m, "OnEnable", null, false);
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour m in behaviours.ToArray())
                if (!m.started && m.awoken && m.isActiveAndEnabled) { m.started = true; Call(m, "Start", null, false); }
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour m in behaviours.ToArray()) if (m.started && m.isActiveAndEnabled) Call(m, message, null, false);
        }

        static MethodInfo Find(System.Type type, string name)
        {
            string key = type.FullName + ":" + name;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (System.Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length <= 1) { found = mi; break; }
            return methods[key] = found;
        }

        // Calls a method by name, private ones too; an exception is logged and the frame goes on, as in Unity.
        internal static void Call(MonoBehaviour m, string name, object arg, bool withArg)
        {
            MethodInfo mi = Find(m.GetType(), name);
            if (mi == null || m.destroyed) return;
            object[] args = mi.GetParameters().Length == 0 ? null : new object[] { withArg ? arg : null };
            try
            {
                object result = mi.Invoke(m, args);
                if (result is IEnumerator routine) StartCoroutine(m, routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void AddTimer(MonoBehaviour owner, string method, float delay, float repeat)
        {
            timers.Add(new Timer { owner = owner, method = method, due = Time.time + delay, repeat = repeat });
        }

        static void RunTimers()
        {
            foreach (Timer t in timers.ToArray())
            {
                if (t.due > Time.time || !timers.Contains(t)) continue;
                if (t.repeat < 0) timers.Remove(t); else t.due += System.Math.Max(t.repeat, 0.0001f);
                if (t.owner.destroyed) { timers.Remove(t); continue; }
                Call(t.owner, t.method, null, false);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            c.stack.Push(routine);
            coroutines.Add(c);
            Resume(c);
            return c;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (coroutines.Contains(c) && !Waiting(c)) Resume(c);
        }

        static bool Waiting(Coroutine c)
        {
            if (c.waitFor is WaitForSeconds) return Time.time < c.resumeAt;
            if (c.waitFor is CustomYieldInstruction custom) return custom.keepWaiting;
            if (c.waitFor is Coroutine other) return !other.done;
            return false;
        }

        static void Resume(Coroutine c)
        {
            while (c.stack.Count > 0)
            {
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) break;
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (System.Exception e) { Debug.LogException(e); break; }
                if (!more) { c.stack.Pop(); continue; }
                object value = top.Current;
                if (value is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.waitFor = value;
                if (value is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
                return;
            }
            c.done = true;
            coroutines.Remove(c);
        }

        // Coroutines stop with their object: those whose owner is no longer active in the hierarchy.
        internal static void StopInactiveCoroutines()
        {
            coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void RunDestroys()
        {
            foreach (KeyValuePair<Object, float> d in destroys.ToArray())
            {
                if (d.Value > Time.time) continue;
                destroys.Remove(d);
                if (d.Key.destroyed) continue;
                if (d.Key is GameObject go) Kill(go);
                else if (d.Key is Component c) KillComponent(c);
                else d.Key.destroyed = true;
            }
        }

        static void Kill(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
            foreach (Component c in go.components.ToArray()) KillComponent(c);
            if (go.transform.parent != null && !go.transform.parent.destroyed) go.transform.parent.children.Remove(go.transform);
            go.destroyed = true;
            objects.Remove(go);
        }

        static void KillComponent(Component c)
        {
            if (c is MonoBehaviour m)
            {
                // Only OnDestroy is sent here, whereas Unity sends OnDisable first to a script
                // that is enabled and active.
                if (m.awoken) Call(m, "OnDestroy", null, false);
                behaviours.Remove(m);
                timers.RemoveAll(t => t.owner == m);
                coroutines.RemoveAll(k => k.owner == m);
            }
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }
    }
}
