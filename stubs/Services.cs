// Stand-in for Unity's static services (UnityEngine): time, input, saved preferences, log,
// application, device and screen. Input is what the player's commands hold for one frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Every frame is 1/60 s.</summary>
        public static float deltaTime => Engine.FrameTime;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>The key is down for the next frame.</summary>
        public static void Press(KeyCode key) => keys.Add(key);

        /// <summary>The mouse moves by dx, dy for the next frame.</summary>
        public static void Move(float dx, float dy)
        {
            axes["Mouse X"] = dx;
            axes["Mouse Y"] = dy;
        }

        internal static void Clear()
        {
            keys.Clear();
            axes.Clear();
        }

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;
        /// <summary>No mouse button is ever held.</summary>
        public static bool GetMouseButton(int button) => false;
        public static bool GetMouseButtonDown(int button) => false;
    }

    /// <summary>Kept in playerprefs.txt in the GAME_DATA folder, written on each change.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        internal static string Folder => Environment.GetEnvironmentVariable("GAME_DATA") is string folder && folder != "" ? folder : ".";
        static string FilePath => Path.Combine(Folder, "playerprefs.txt");

        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(FilePath)) return;
            foreach (var fields in File.ReadAllLines(FilePath).Select(line => line.Split('\t')).Where(f => f.Length == 3))
                values[fields[0]] = fields[1] == "int" ? int.Parse(fields[2], CultureInfo.InvariantCulture) : (object)float.Parse(fields[2], CultureInfo.InvariantCulture);
        }

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);

        static void Set(string key, object value)
        {
            if (values.TryGetValue(key, out var old) && old.Equals(value)) return;
            values[key] = value;
            Save();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllLines(FilePath, values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Out.WriteLine(message);
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        /// <summary>The player ends after this frame.</summary>
        public static void Quit() => Engine.QuitRequested = true;
    }

    public static class SystemInfo
    {
        /// <summary>The setting DEVICE_ID, or the machine name where it is not set.</summary>
        public static string deviceUniqueIdentifier => Environment.GetEnvironmentVariable("DEVICE_ID") ?? Environment.MachineName;
    }

    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }
}
