// Stand-in for the engine's static services (the engine is not rebuilt here): time, keys, screen,
// application, saved preferences and resources, with only the members that the scripts and the
// host use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor,
        OSXPlayer,
        WindowsPlayer,
        OSXWebPlayer,
        OSXDashboardPlayer,
        WindowsWebPlayer,
    }

    public static class Time
    {
        public static float timeScale = 1f;

        /// <summary>Game time since the start, in scaled steps.</summary>
        public static float time
        {
            get { return (float)Engine.time; }
        }

        public static float deltaTime
        {
            get { return Engine.step * timeScale; }
        }
    }

    /// <summary>Keys that the host presses and releases; a press or release is seen as down or up
    /// during the next frame.</summary>
    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>();
        static readonly HashSet<string> down = new HashSet<string>();
        static readonly HashSet<string> up = new HashSet<string>();

        public static void Press(string key)
        {
            if (held.Add(key)) down.Add(key);
        }

        public static void Release(string key)
        {
            if (held.Remove(key)) up.Add(key);
        }

        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKeyDown(string name) => down.Contains(name);
        public static bool GetKeyUp(string name) => up.Contains(name);

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }

        internal static void Reset()
        {
            held.Clear();
            EndFrame();
        }
    }

    /// <summary>A 400 × 600 window on a desktop 1080 high, never full screen.</summary>
    public static class Screen
    {
        public static int width { get; private set; } = 400;
        public static int height { get; private set; } = 600;
        public static bool fullScreen { get; private set; }

        public static Resolution currentResolution
        {
            get { return new Resolution { width = 1920, height = 1080 }; }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.OSXPlayer;

        /// <summary>The scene goes at the end of the frame and the host builds the named one.</summary>
        public static void LoadLevel(string name)
        {
            Engine.nextLevel = name;
        }

        /// <summary>There is no browser here: the address is recorded and printed.</summary>
        public static void OpenURL(string url)
        {
            Engine.urls.Add(url);
            Console.WriteLine("OpenURL " + url);
        }

        /// <summary>There is no web page around the player here: nothing is called.</summary>
        public static void ExternalCall(string functionName, params object[] args)
        {
        }

        public static void ExternalEval(string script)
        {
        }
    }

    /// <summary>Values kept in the file Engine.prefsFile, one "type key value" line each, read
    /// when first needed and written on each change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string readFrom;

        public static int GetInt(string key, int defaultValue) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue) => Get(key, defaultValue);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        static T Get<T>(string key, T defaultValue)
        {
            return Values().TryGetValue(key, out object value) && value is T found ? found : defaultValue;
        }

        static void Set(string key, object value)
        {
            Values()[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> entry in values)
                lines.Add(string.Join("\t", entry.Value.GetType().Name, entry.Key, Convert.ToString(entry.Value, CultureInfo.InvariantCulture)));
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(readFrom)));
            File.WriteAllLines(readFrom, lines);
        }

        static Dictionary<string, object> Values()
        {
            if (values != null && readFrom == Engine.prefsFile) return values;
            values = new Dictionary<string, object>();
            readFrom = Engine.prefsFile;
            if (!File.Exists(readFrom)) return values;
            foreach (string line in File.ReadAllLines(readFrom))
            {
                string[] parts = line.Split('\t', 3);
                Type type = Type.GetType("System." + parts[0]);
                values[parts[1]] = Convert.ChangeType(parts[2], type, CultureInfo.InvariantCulture);
            }
            return values;
        }
    }

    /// <summary>Every resource is a blank texture of the asked name.</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            return new Texture2D { name = path };
        }
    }
}
