// Stand-in for the Unity engine: Object with Unity's null comparison, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string m_name;
        internal bool m_destroyed;

        public virtual string name { get { return m_name; } set { m_name = value; } }

        public static implicit operator bool(Object o) { return !IsNull(o); }
        static bool IsNull(Object o) { return (object)o == null || o.m_destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return this == o as Object; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            World.QueueDestroy(obj, Time.time + t);
        }
        public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) World.DestroyNow(obj); }
        /// <summary>
        /// Unity wants a root object and warns for any other; this stub gives no warning and marks
        /// the root of whatever object or component it is given.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.m_keepOnLoad = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfType(Type type)
        {
            var result = new List<Object>();
            foreach (GameObject go in World.Objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) result.Add(go);
                foreach (Component c in go.m_components)
                    if (type.IsInstanceOfType(c)) result.Add(c);
            }
            return result.ToArray();
        }
        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
        public static Object Instantiate(Object original) { return Clone(original, false, Vector3.zero, Quaternion.identity); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, true, position, rotation); }

        static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            // Any Object that is neither a GameObject nor a Component comes back as the same
            // instance here, where Unity's Instantiate returns a new copy of it.
            if (source == null) return original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.ToArray())
                if (pair.Value is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
            if (place) { copy.transform.position = position; copy.transform.rotation = rotation; }
            World.Register(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, false);
            copy.m_activeSelf = source.m_activeSelf;
            copy.layer = source.layer;
            map[source] = copy;
            if (source.transform is RectTransform) copy.AddComponent<RectTransform>();
            Transform st = source.transform, ct = copy.transform;
            map[st] = ct;
            ct.localPosition = st.localPosition; ct.localRotation = st.localRotation; ct.localScale = st.localScale;
            foreach (Component c in source.m_components)
            {
                if (c is Transform) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.m_gameObject = copy;
                copy.m_components.Add(n);
                map[c] = n;
                if (c is Behaviour) ((Behaviour)n).m_enabled = ((Behaviour)c).m_enabled;
            }
            foreach (Transform child in st.m_children)
                CopyTree(child.gameObject, map).transform.SetParent(ct, false);
            return copy;
        }

        // Copies what Unity serializes: public fields and [SerializeField] ones, references into the
        // copied hierarchy pointed at their copies.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(Transform) && t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.GetCustomAttribute<NonSerializedAttribute>() != null) continue;
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null && !(t.Namespace ?? "").StartsWith("UnityEngine")) continue;
                    object v = f.GetValue(from);
                    // A field holding an instance of a [Serializable] class falls to the shallow
                    // MemberwiseClone branch below, so lists and Object references inside it stay
                    // shared with the source rather than copied and pointed into the new hierarchy
                    // as Unity does.
                    if (v == null || v is string || f.FieldType.IsValueType || v is Object || v is Array || v is IList) f.SetValue(to, CopyValue(v, map));
                    else if (v is Events.UnityEvent)
                    {
                        var e = (Events.UnityEvent)Activator.CreateInstance(v.GetType());
                        foreach (var p in ((Events.UnityEvent)v).m_persistent) e.m_persistent.Add(new KeyValuePair<Object, string>((Object)CopyValue(p.Key, map), p.Value));
                        f.SetValue(to, e);
                    }
                    else if (v.GetType().GetCustomAttribute<SerializableAttribute>() != null && v.GetType().Assembly != typeof(object).Assembly)
                        f.SetValue(to, typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null));
                }
            }
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            if (v is Object)
            {
                Object mapped;
                return map.TryGetValue((Object)v, out mapped) ? mapped : v;
            }
            if (v is Array)
            {
                var a = (Array)((Array)v).Clone();
                for (int i = 0; i < a.Length; i++) a.SetValue(CopyValue(a.GetValue(i), map), i);
                return a;
            }
            if (v is IList && v.GetType().IsGenericType)
            {
                var l = (IList)Activator.CreateInstance(v.GetType());
                // Items that are not engine Objects, arrays or generic lists are added as they
                // are, so a list of [Serializable] class instances shares those instances with the
                // original, where Unity's copy gets its own.
                foreach (object e in (IList)v) l.Add(CopyValue(e, map));
                return l;
            }
            return v;
        }
    }
}
