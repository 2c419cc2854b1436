// Stand-in for the Unity engine's runtime services (Time, Input, Debug, Application, PlayerPrefs,
// Resources, TextAsset): the members the game's scripts call, with the host's setters for input.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only these keys exist here, numbered in declaration order; Unity's KeyCode values follow
        /// character codes (Space is 32), so casts from int differ.
        /// </summary>
        None, Backspace, Tab, Return, Escape, Space,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        /// <summary>
        /// Only the phase is carried; Unity's Touch also has position, fingerId and more.
        /// </summary>
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly bool[] mouseButtons = new bool[3];
        static Touch[] touches = new Touch[0];

        public static Vector3 acceleration { get; private set; }
        public static int touchCount { get { return touches.Length; } }

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        public static float GetAxisRaw(string axisName)
        {
            float value;
            // An axis that was never set gives 0 here, whereas Unity throws for an axis missing
            // from its input settings.
            return axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        public static bool GetMouseButton(int button) { return mouseButtons[button]; }
        public static Touch GetTouch(int index) { return touches[index]; }

        // Host side: what a device would deliver.
        public static void SetKeyDown(KeyCode key) { keysDown.Add(key); }
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
        public static void SetMouseButton(int button, bool down) { mouseButtons[button] = down; }
        public static void SetTouches(params Touch[] current) { touches = current; }
        public static void SetAcceleration(Vector3 value) { acceleration = value; }

        internal static void EndFrame() { keysDown.Clear(); }

        internal static void Reset()
        {
            keysDown.Clear();
            axes.Clear();
            Array.Clear(mouseButtons, 0, mouseButtons.Length);
            touches = new Touch[0];
            acceleration = Vector3.zero;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }

        // Lines and rays are drawn only in the editor's scene view.
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        /// <summary>
        /// Fixed values: this stub always reports an Android player, never the editor, whatever it
        /// runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isEditor { get { return false; } }

        /// <summary>The level loads at the end of the frame.</summary>
        public static void LoadLevel(int index) { Engine.RequestLevel(index); }

        /// <summary>
        /// Only printed here; Unity hands the address to the system to open.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL " + url); }
    }

    /// <summary>Kept in a text file, one "type key value" line each, written whenever a value changes.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> _values;
        static string _path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

        /// <summary>The file the prefs live in; setting it reads that file afresh.</summary>
        public static string FilePath
        {
            get { return _path; }
            set { _path = value; _values = null; }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (_values != null) return _values;
                _values = new Dictionary<string, object>();
                if (!File.Exists(_path)) return _values;
                foreach (string line in File.ReadAllLines(_path))
                {
                    string[] p = line.Split('\t');
                    if (p.Length != 3) continue;
                    string key = Unescape(p[1]), v = Unescape(p[2]);
                    _values[key] = p[0] == "i" ? int.Parse(v) : p[0] == "f" ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : (object)v;
                }
                return _values;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
        static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }

        static T Get<T>(string key, T defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
        }

        static void Set(string key, object value)
        {
            object old;
            if (Values.TryGetValue(key, out old) && old.Equals(value)) return;
            _values[key] = value;
            // Each change is written to the file at once; Unity keeps changes in memory until Save
            // is called or the application quits.
            Save();
        }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> kv in Values)
            {
                string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string v = kv.Value is float ? ((float)kv.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString();
                lines.Add(type + "\t" + Escape(kv.Key) + "\t" + Escape(v));
            }
            File.WriteAllLines(_path, lines);
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> _loaded = new Dictionary<string, Object>();

        /// <summary>Reads Resources/&lt;path&gt;.xml beside the program; null when there is none.</summary>
        public static T Load<T>(string path) where T : Object
        {
            Object asset;
            if (!_loaded.TryGetValue(path, out asset))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".xml");
                if (File.Exists(file)) asset = new TextAsset { name = Path.GetFileNameWithoutExtension(file), text = File.ReadAllText(file) };
                _loaded[path] = asset;
            }
            return asset as T;
        }
    }
}
