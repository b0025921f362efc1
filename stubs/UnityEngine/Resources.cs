// Stand-in for the Unity engine: Resources.Load over the game's Resources folder, with TextAsset,
// Sprite, AudioClip, views and tree assets (a blank .asset file loads as an ExternalBehaviorTree). A view
// (prefab) is a text file, one line per object:
//   <path from the root> [!] [Component ...] [Component.member=value ...]
// '!' marks the object inactive. A value is a literal (quoted when it holds spaces; vectors and
// colours as "x,y,z"), @path for an object of the same view, @@path for another view; a list of
// values is joined by ','. An event (a button's onClick) takes @path:Component.Method listeners.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public byte[] bytes { get; internal set; }
        public string text { get { return Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF'); } }
    }

    /// <summary>
    /// A loaded sprite has only a name, and the image file is never read; Unity's Sprite also has a
    /// texture, rect and pivot.
    /// </summary>
    public class Sprite : Object { }

    public static class Resources
    {
        /// <summary>
        /// Only these extensions load as a TextAsset; Unity also takes others, such as .html and
        /// .htm.
        /// </summary>
        static readonly string[] s_textExtensions = { ".txt", ".csv", ".bytes", ".json", ".xml" };
        static readonly string[] s_imageExtensions = { ".png", ".jpg" };
        static Dictionary<string, Object> s_cache = new Dictionary<string, Object>();

        internal static void Clear() { s_cache.Clear(); }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type type)
        {
            string key = type.Name + ":" + path;
            Object o;
            if (s_cache.TryGetValue(key, out o)) return o;
            o = Find(path, type);
            if (o != null) s_cache[key] = o;
            return o;
        }

        static Object Find(string path, Type type)
        {
            string file = Path.Combine(UnityHost.ResourcesPath, path);
            string name = Path.GetFileName(path);
            if (type.IsAssignableFrom(typeof(GameObject)) || typeof(Component).IsAssignableFrom(type))
            {
                if (File.Exists(file + ".prefab"))
                {
                    GameObject go = View.Read(file + ".prefab");
                    return type == typeof(GameObject) || type == typeof(Object) ? go : go.GetComponent(type);
                }
            }
            if (type.IsAssignableFrom(typeof(TextAsset)))
                foreach (string ext in s_textExtensions)
                    if (File.Exists(file + ext)) return new TextAsset { name = name, bytes = File.ReadAllBytes(file + ext) };
            if (type.IsAssignableFrom(typeof(Sprite)))
                foreach (string ext in s_imageExtensions)
                    if (File.Exists(file + ext))
                    {
                        return new Sprite { name = name };
                    }
            if (type.IsAssignableFrom(typeof(AudioClip)) && File.Exists(file + ".wav")) return new AudioClip { name = name };
            if (type.IsAssignableFrom(typeof(BehaviorDesigner.Runtime.ExternalBehaviorTree)) && File.Exists(file + ".asset")) return new BehaviorDesigner.Runtime.ExternalBehaviorTree { name = name };
            return null;
        }
    }

    static class View
    {
        static Dictionary<string, Type> s_types = new Dictionary<string, Type>();
        static bool s_scanned;

        internal static GameObject Read(string file)
        {
            var objects = new Dictionary<string, GameObject>();
            var values = new List<KeyValuePair<GameObject, string>>();
            GameObject root = null;
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                List<string> tokens = Split(line);
                string path = tokens[0];
                int cut = path.LastIndexOf('/');
                var go = new GameObject(path.Substring(cut + 1), false);
                if (root == null) root = go;
                if (cut >= 0) go.transform.SetParent(objects[path.Substring(0, cut)].transform, false);
                objects[path] = go;
                foreach (string token in tokens.Skip(1))
                {
                    if (token == "!") go.m_activeSelf = false;
                    else if (token.Contains("=")) values.Add(new KeyValuePair<GameObject, string>(go, token));
                    else go.AddComponent(TypeOf(token));
                }
            }
            foreach (var v in values) Assign(v.Key, v.Value, objects);
            return root;
        }

        static List<string> Split(string line)
        {
            var tokens = new List<string>();
            var sb = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char ch = line[i];
                if (ch == '"') { quoted = !quoted; continue; }
                if (ch == '\\' && quoted && i + 1 < line.Length) { ch = line[++i]; sb.Append(ch == 'n' ? '\n' : ch); continue; }
                if (char.IsWhiteSpace(ch) && !quoted) { if (sb.Length > 0) { tokens.Add(sb.ToString()); sb.Clear(); } continue; }
                sb.Append(ch);
            }
            if (sb.Length > 0) tokens.Add(sb.ToString());
            return tokens;
        }

        internal static Type TypeOf(string name)
        {
            Type t;
            if (s_types.TryGetValue(name, out t)) return t;
            t = Search(name);
            if (t == null && !s_scanned)
            {
                s_scanned = true;
                foreach (string dll in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
                    try { Assembly.LoadFrom(dll); } catch (Exception) { }
                t = Search(name);
            }
            if (t == null) throw new InvalidOperationException("No component type " + name);
            return s_types[name] = t;
        }

        static Type Search(string name)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
                foreach (Type t in types)
                    if ((t.FullName == name || t.Name == name) && typeof(Component).IsAssignableFrom(t)) return t;
            }
            return null;
        }

        static void Assign(GameObject go, string token, Dictionary<string, GameObject> objects)
        {
            int eq = token.IndexOf('='), dot = token.LastIndexOf('.', eq);
            Component c = go.GetComponent(TypeOf(token.Substring(0, dot)));
            string member = token.Substring(dot + 1, eq - dot - 1), text = token.Substring(eq + 1);
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            FieldInfo f = null;
            for (Type t = c.GetType(); f == null && t != null; t = t.BaseType) f = t.GetField(member, flags | BindingFlags.DeclaredOnly);
            if (f != null) { f.SetValue(c, Convert(text, f.FieldType, objects)); return; }
            PropertyInfo p = c.GetType().GetProperty(member, flags);
            if (p == null) throw new InvalidOperationException("No member " + token.Substring(0, eq));
            p.SetValue(c, Convert(text, p.PropertyType, objects));
        }

        static object Convert(string text, Type type, Dictionary<string, GameObject> objects)
        {
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type e = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                string[] parts = text.Length == 0 ? new string[0] : text.Split(',');
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(e));
                foreach (string part in parts) list.Add(Convert(part, e, objects));
                if (!type.IsArray) return list;
                Array a = Array.CreateInstance(e, list.Count);
                list.CopyTo(a, 0);
                return a;
            }
            if (typeof(Events.UnityEvent).IsAssignableFrom(type))
            {
                var e = (Events.UnityEvent)Activator.CreateInstance(type);
                foreach (string call in text.Split(','))
                {
                    string[] parts = call.Substring(1).Split(':');
                    int dot = parts[1].LastIndexOf('.');
                    Component target = objects[parts[0]].GetComponent(TypeOf(parts[1].Substring(0, dot)));
                    e.m_persistent.Add(new KeyValuePair<Object, string>(target, parts[1].Substring(dot + 1)));
                }
                return e;
            }
            if (text.StartsWith("@"))
            {
                GameObject target = text.StartsWith("@@") ? Resources.Load<GameObject>(text.Substring(2)) : objects[text.Substring(1)];
                if (type == typeof(GameObject) || type == typeof(Object)) return target;
                return target.GetComponent(type);
            }
            if (type == typeof(string)) return text;
            if (type.IsEnum) return Enum.Parse(type, text);
            float[] n = type == typeof(Vector3) || type == typeof(Vector2) || type == typeof(Color)
                ? text.Split(',').Select(s => float.Parse(s, System.Globalization.CultureInfo.InvariantCulture)).ToArray() : null;
            if (type == typeof(Vector3)) return new Vector3(n[0], n[1], n[2]);
            if (type == typeof(Vector2)) return new Vector2(n[0], n[1]);
            if (type == typeof(Color)) return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1);
            if (typeof(Object).IsAssignableFrom(type)) return Resources.Load(text, type);
            return System.Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
