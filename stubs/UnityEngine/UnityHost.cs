// Not Unity API: the host-facing class of the engine stand-in. It plays the player's part: runs
// frames, resets the world between tests, and holds what the device would give (platform, keys).
using System;
using System.IO;

namespace UnityEngine
{
    public static class UnityHost
    {
        public const float FrameSeconds = 0.02f;
        public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static string PersistentDataPath = Path.Combine(AppContext.BaseDirectory, "persistent");
        public static RuntimePlatform Platform = RuntimePlatform.WindowsEditor;
        public static string DeviceId = "device-0001";

        /// <summary>Raised once a frame after the coroutines, for stand-ins that work on the main thread.</summary>
        public static event Action Frame;
        internal static void RaiseFrame() { if (Frame != null) Frame(); }

        public static void Step() { World.Frame(); }
        public static void RunFrames(int frames) { for (int i = 0; i < frames; i++) World.Frame(); }
        /// <summary>Runs the frames that the given time takes at a time scale of 1.</summary>
        public static void RunFor(float seconds) { RunFrames((int)Math.Ceiling(seconds / FrameSeconds - 0.001)); }
        /// <summary>The key reads as pressed during the next frame.</summary>
        public static void PressKey(KeyCode key) { Input.s_pressed.Add(key); }

        /// <summary>Empties the scene, time, input, saved prefs, loaded resources and global tree variables.</summary>
        public static void Reset()
        {
            World.Clear();
            Time.Reset();
            Input.s_pressed.Clear();
            Input.s_keysDown.Clear();
            Application.s_loadedLevelName = "";
            Application.isQuitting = false;
            Platform = RuntimePlatform.WindowsEditor;
            Random.Reset(1);
            PlayerPrefs.Reload();
            PlayerPrefs.DeleteAll();
            Resources.Clear();
            BehaviorDesigner.Runtime.GlobalVariables.Reset();
        }
    }
}
