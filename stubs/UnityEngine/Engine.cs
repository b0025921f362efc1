// Stand-in for the Unity engine: Time, Debug, Random, PlayerPrefs, Application, SystemInfo, Input
// and the attributes the scripts carry.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale = 1;

        internal static void Advance()
        {
            frameCount++;
            unscaledDeltaTime = UnityHost.FrameSeconds;
            deltaTime = unscaledDeltaTime * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = deltaTime = unscaledDeltaTime = 0;
            frameCount = 0;
            timeScale = 1;
        }
    }

    public static class Debug
    {
        /// <summary>
        /// A fixed value in this stub, where Unity gives false in a player built without the
        /// development option.
        /// </summary>
        public static bool isDebugBuild { get { return true; } }
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }

    public static class Random
    {
        static System.Random s_random = new System.Random();
        internal static void Reset(int seed) { s_random = new System.Random(seed); }
        public static float value { get { return (float)s_random.NextDouble(); } }
        /// <summary>The int form leaves max out; the float form takes it in.</summary>
        public static int Range(int min, int max) { return max <= min ? min : s_random.Next(min, max); }
        public static float Range(float min, float max) { return min + (max - min) * value; }
        public static int RandomRange(int min, int max) { return Range(min, max); }
    }

    /// <summary>Kept in a file under Application.persistentDataPath, written at each change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> s_values;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (s_values == null)
                    s_values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, JsonElement>();
                return s_values;
            }
        }

        static void Set(string key, object value) { Values[key] = JsonSerializer.SerializeToElement(value); Save(); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static int GetInt(string key, int defaultValue = 0)
        {
            JsonElement e;
            int v;
            return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out v) ? v : defaultValue;
        }
        public static float GetFloat(string key, float defaultValue = 0)
        {
            JsonElement e;
            // Types are told apart only by JSON kind, so GetFloat reads a value stored by SetInt
            // and GetInt reads a whole float stored by SetFloat (2f is written as 2); Unity gives
            // the default when the stored type differs.
            return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number ? e.GetSingle() : defaultValue;
        }
        public static string GetString(string key, string defaultValue = "")
        {
            JsonElement e;
            return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
        }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
        internal static void Reload() { s_values = null; }
    }

    /// <summary>
    /// Only two platforms are defined, numbered 0 and 1, which are not Unity's own values for them,
    /// so casts to or from int do not match Unity.
    /// </summary>
    public enum RuntimePlatform { WindowsEditor, Android }

    public static class Application
    {
        internal static string s_loadedLevelName = "";
        public static RuntimePlatform platform { get { return UnityHost.Platform; } }
        public static string persistentDataPath { get { return UnityHost.PersistentDataPath; } }
        public static string loadedLevelName { get { return s_loadedLevelName; } }
        /// <summary>The level loads at the end of the frame: objects not kept by DontDestroyOnLoad go.</summary>
        public static void LoadLevel(string name) { World.s_levelToLoad = name; }
        public static bool isQuitting { get; internal set; }
        public static void Quit() { isQuitting = true; }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return UnityHost.DeviceId; } }
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        internal static HashSet<KeyCode> s_keysDown = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> s_pressed = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return s_keysDown.Contains(key); }
        internal static void BeginFrame() { s_keysDown = s_pressed; s_pressed = new HashSet<KeyCode>(); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }
}
