// Stand-in for the Unity engine: Component, Behaviour and MonoBehaviour with coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_gameObject;
        internal bool m_awake;

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject == null ? null : m_gameObject.transform; } }
        public override string name { get { return m_gameObject == null ? base.name : m_gameObject.name; } set { if (m_gameObject != null) m_gameObject.name = value; else base.name = value; } }
        // Unity 4's shortcuts: the first such component on the object, or null.
        public Collider collider { get { return GetComponent<Collider>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }
        public T GetComponentInChildren<T>() { return transform.GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return transform.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return transform.GetComponentsInChildren<T>(false); }
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                if (m_gameObject != null && m_gameObject.m_inScene && m_gameObject.activeInHierarchy && m_awake)
                    World.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled { get { return m_enabled && m_gameObject != null && m_gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_started;
        internal List<Coroutine> m_coroutines = new List<Coroutine>();

        /// <summary>
        /// Unity logs an error and starts nothing when the game object is inactive; this stub
        /// starts the coroutine whatever the object's state and runs its first step at once.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(routine);
            m_coroutines.Add(c);
            c.Step();
            if (c.m_done) m_coroutines.Remove(c);
            return c;
        }
        public void StopCoroutine(IEnumerator routine) { m_coroutines.RemoveAll(c => c.m_routine == routine && (c.m_done = true)); }
        /// <summary>In Unity this stops only coroutines started with StartCoroutine(string); none are.</summary>
        public void StopCoroutine(string methodName) { }
        public void StopAllCoroutines() { foreach (Coroutine c in m_coroutines) c.m_done = true; m_coroutines.Clear(); }

        internal void StepCoroutines()
        {
            foreach (Coroutine c in m_coroutines.ToArray())
            {
                if (!c.m_done && c.m_frame != Time.frameCount) c.Step();
                if (c.m_done) m_coroutines.Remove(c);
            }
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }

    /// <summary>A running coroutine: it goes on after Update each frame while its yield is over.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator m_routine;
        internal bool m_done;
        Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal int m_frame;
        float m_resumeAt = -1;
        Coroutine m_waitFor;

        internal Coroutine(IEnumerator routine) { m_routine = routine; m_stack.Push(routine); }

        internal void Step()
        {
            m_frame = Time.frameCount;
            if (m_resumeAt >= 0 && Time.time < m_resumeAt) return;
            if (m_waitFor != null && !m_waitFor.m_done) return;
            m_resumeAt = -1;
            m_waitFor = null;
            while (m_stack.Count > 0)
            {
                IEnumerator top = m_stack.Peek();
                if (!top.MoveNext()) { m_stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator) { m_stack.Push((IEnumerator)y); continue; }
                if (y is WaitForSeconds) m_resumeAt = Time.time + ((WaitForSeconds)y).m_seconds;
                else if (y is Coroutine) m_waitFor = (Coroutine)y;
                return;
            }
            m_done = true;
        }
    }
}
