// Stand-in for the Unity engine: the scene, the messages Unity sends by name, and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Holds the scene and plays Unity's frame loop. Each frame advances time and input, then gives
    /// Start to live behaviours that have not had it. Next come FixedUpdate and the physics step,
    /// skipped while timeScale is 0. Then Update, the coroutines, the host's Frame event and
    /// LateUpdate, followed by any due destroys and a pending level load. Unlike Unity, which runs
    /// FixedUpdate zero or more times a frame as its fixed timestep demands, FixedUpdate here runs
    /// exactly once a frame.
    /// </summary>
    internal static class World
    {
        internal static List<GameObject> Objects = new List<GameObject>();
        static List<KeyValuePair<Object, float>> s_destroyQueue = new List<KeyValuePair<Object, float>>();
        static Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();
        internal static string s_levelToLoad;
        /// <summary>The physics step, run after FixedUpdate once colliders exist.</summary>
        internal static Action s_physics;

        internal static object Send(Component c, string message)
        {
            return c is MonoBehaviour ? Call(c, message) : null;
        }

        /// <summary>
        /// Calls the method of that name by reflection, as Unity sends a message. With an argument,
        /// a method that takes it or one that takes nothing will do.
        /// </summary>
        internal static object Call(Object c, string message, object arg = null, bool hasArg = false)
        {
            Type t = c.GetType();
            string key = t.FullName + "." + message + (hasArg && arg != null ? "(" + arg.GetType().FullName + ")" : "()");
            MethodInfo m;
            if (!s_methods.TryGetValue(key, out m))
            {
                for (; m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == message
                        && (x.GetParameters().Length == 0 || hasArg && x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType.IsInstanceOfType(arg)));
                s_methods[key] = m;
            }
            if (m == null) return null;
            try { return m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); return null; }
        }

        /// <summary>Puts a new hierarchy in the scene; its active objects get Awake and OnEnable.</summary>
        internal static void Register(GameObject root)
        {
            foreach (GameObject go in Tree(root)) { go.m_inScene = true; Objects.Add(go); }
            if (root.activeInHierarchy) ActiveChanged(root, true);
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform c in go.transform.m_children.ToArray())
                foreach (GameObject g in Tree(c.gameObject)) yield return g;
        }

        internal static void Wake(Component c)
        {
            if (!c.m_awake) { c.m_awake = true; Send(c, "Awake"); }
            if (c is Behaviour && ((Behaviour)c).m_enabled && !c.m_destroyed && c.gameObject.activeInHierarchy) Send(c, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            foreach (GameObject g in Tree(go).ToArray())
            {
                if (g != go && !g.m_activeSelf) continue;
                if (nowActive ? !g.activeInHierarchy : g.activeInHierarchy) continue;
                foreach (Component c in g.m_components.ToArray())
                {
                    if (nowActive) Wake(c);
                    else if (c is Behaviour && ((Behaviour)c).m_enabled && c.m_awake)
                    {
                        Send(c, "OnDisable");
                        if (c is MonoBehaviour) ((MonoBehaviour)c).StopAllCoroutines();
                    }
                }
            }
        }

        internal static void QueueDestroy(Object obj, float at) { s_destroyQueue.Add(new KeyValuePair<Object, float>(obj, at)); }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_destroyed) return;
            var go = obj as GameObject;
            if (go == null)
            {
                var c = obj as Component;
                // Destroying a Transform here only marks it destroyed and sends nothing; Unity
                // refuses that call with an error and leaves the Transform in place.
                if (c == null || c is Transform) { obj.m_destroyed = true; return; }
                if (c.gameObject.activeInHierarchy && c is Behaviour && ((Behaviour)c).m_enabled && c.m_awake) Send(c, "OnDisable");
                if (c.m_awake) Send(c, "OnDestroy");
                c.m_destroyed = true;
                c.gameObject.m_components.Remove(c);
                return;
            }
            if (go.m_inScene && go.activeInHierarchy) { go.m_activeSelf = false; ActiveChanged(go, false); }
            foreach (GameObject g in Tree(go).ToArray())
            {
                foreach (Component c in g.m_components.ToArray())
                {
                    if (c.m_awake) Send(c, "OnDestroy");
                    c.m_destroyed = true;
                }
                g.m_destroyed = true;
                Objects.Remove(g);
            }
            if (go.transform.m_parent != null) go.transform.m_parent.m_children.Remove(go.transform);
        }

        internal static void Frame()
        {
            Time.Advance();
            Input.BeginFrame();
            var behaviours = Objects.ToArray().SelectMany(g => g.m_components.OfType<MonoBehaviour>().ToArray()).ToArray();
            foreach (MonoBehaviour b in behaviours)
                if (Live(b) && !b.m_started)
                {
                    b.m_started = true;
                    var routine = Send(b, "Start") as IEnumerator;
                    if (routine != null) b.StartCoroutine(routine);
                }
            if (Time.timeScale > 0) { Call(behaviours, "FixedUpdate"); if (s_physics != null) s_physics(); }
            Call(behaviours, "Update");
            foreach (MonoBehaviour b in behaviours) if (b.gameObject.activeInHierarchy && !b.m_destroyed) b.StepCoroutines();
            UnityHost.RaiseFrame();
            Call(behaviours, "LateUpdate");
            foreach (var d in s_destroyQueue.ToArray())
                if (d.Value <= Time.time) { s_destroyQueue.Remove(d); DestroyNow(d.Key); }
            if (s_levelToLoad != null)
            {
                Application.s_loadedLevelName = s_levelToLoad;
                s_levelToLoad = null;
                foreach (GameObject g in Objects.ToArray())
                    if (g.transform.parent == null && !g.m_keepOnLoad) DestroyNow(g);
            }
        }

        static bool Live(MonoBehaviour b) { return !b.m_destroyed && b.m_enabled && b.gameObject.activeInHierarchy; }

        static void Call(MonoBehaviour[] behaviours, string message)
        {
            foreach (MonoBehaviour b in behaviours) if (Live(b) && b.m_started) Send(b, message);
        }

        /// <summary>Unloads the scene: its objects get OnDisable and OnDestroy, as at a level change.</summary>
        internal static void Clear()
        {
            foreach (GameObject g in Objects.ToArray())
                if (g.transform.parent == null)
                    try { DestroyNow(g); } catch (Exception) { }
            Objects.Clear();
            s_destroyQueue.Clear();
            s_levelToLoad = null;
        }
    }
}
