// Stand-in for the Unity engine: GameObject, its components and active state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        internal bool m_inScene;
        internal bool m_keepOnLoad;
        Transform m_transform;

        /// <summary>
        /// A plain field in this stub, so any int is kept, where Unity's layer property takes only
        /// 0 to 31 and logs an error for anything else.
        /// </summary>
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            m_transform = new Transform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            if (inScene) World.Register(this);
        }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_activeSelf; } }
        public bool activeInHierarchy
        {
            get { return m_activeSelf && (m_transform.parent == null || m_transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value) return;
            bool was = activeInHierarchy;
            m_activeSelf = value;
            if (m_inScene && was != activeInHierarchy) World.ActiveChanged(this, !was);
        }

        /// <summary>Calls the method of that name, with the argument, on every MonoBehaviour here.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in m_components.ToArray())
                if (c is MonoBehaviour) World.Call(c, methodName, value, true);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return m_transform;
            if (type == typeof(RectTransform))
            {
                if (!(m_transform is RectTransform)) ReplaceTransform(new RectTransform());
                return m_transform;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_gameObject = this;
            m_components.Add(c);
            if (m_inScene && activeInHierarchy) World.Wake(c);
            return c;
        }

        void ReplaceTransform(Transform t)
        {
            t.m_gameObject = this;
            t.CopyFrom(m_transform);
            m_components[m_components.IndexOf(m_transform)] = t;
            m_transform = t;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return m_components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.m_destroyed); }
        public T[] GetComponents<T>() { return m_components.Where(c => c is T && !c.m_destroyed).Cast<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return m_transform.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return m_transform.GetComponentsInChildren<T>(); }

        /// <summary>Only active objects are found; a name with '/' is a path from a root object.</summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
            foreach (GameObject go in World.Objects)
            {
                if (go.name != parts[0] || !go.activeInHierarchy) continue;
                if (parts.Length == 1) return go;
                Transform t = go.transform.Find(parts[1]);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }
    }
}
