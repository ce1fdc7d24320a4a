// Stand-in for the Unity engine (Unity can't be had here): time, input, application, player prefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1f;
        public static float unscaledDeltaTime => Engine.FrameTime;
        public static float deltaTime => Engine.FrameTime * timeScale;
        public static float realtimeSinceStartup => Engine.Now;
    }

    public enum KeyCode { Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public TouchPhase phase { get; internal set; }
        public Vector2 position { get; internal set; }
    }

    public static class Input
    {
        static readonly HashSet<string> Buttons = new HashSet<string> { "A Button", "B Button", "X Button", "Y Button", "Start Button" };
        static readonly HashSet<string> Axes = new HashSet<string> { "Joystick Horizontal", "Joystick Vertical", "HorizontalDpad", "VerticalDpad", "Mouse X", "Mouse Y" };
        internal static readonly HashSet<string> held = new HashSet<string>(), wanted = new HashSet<string>(), before = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static Vector3 mouse, mouseWanted;
        internal static bool mouseSet;

        internal static void NextFrame()
        {
            before.Clear(); before.UnionWith(held);
            held.Clear(); held.UnionWith(wanted);
            var m = mouseWanted;
            axes["Mouse X"] = mouseSet ? (m.x - mouse.x) / Screen.width * 20f : 0f;
            axes["Mouse Y"] = mouseSet ? (m.y - mouse.y) / Screen.height * 20f : 0f;
            mouse = m; mouseSet = true;
        }

        internal static bool IsKnown(string name) => Buttons.Contains(name) || Axes.Contains(name) || IsKey(name) || name.StartsWith("mouse ");
        static bool IsKey(string name) => name.Length == 1 && char.IsLetterOrDigit(name[0]) ||
            Array.IndexOf(new[] { "up", "down", "left", "right", "space", "return", "enter", "escape", "backspace", "tab" }, name) >= 0;
        static string Key(string name)
        {
            if (!IsKey(name)) throw new ArgumentException("Input Key named: " + name + " is unknown");
            return name;
        }
        static string Button(string name)
        {
            if (!Buttons.Contains(name)) throw new ArgumentException("Input Button " + name + " is not setup.");
            return name;
        }
        static bool Down(string n) => held.Contains(n) && !before.Contains(n);
        static bool Up(string n) => !held.Contains(n) && before.Contains(n);

        public static bool GetKey(string name) => held.Contains(Key(name));
        public static bool GetKeyDown(string name) => Down(Key(name));
        /// <summary>
        /// The argument is ignored: this stub always reports the release of the escape key, while
        /// Unity checks the key that is passed in.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) => Up("escape");
        public static bool GetButton(string name) => held.Contains(Button(name));
        public static bool GetButtonDown(string name) => Down(Button(name));
        public static float GetAxis(string name)
        {
            if (!Axes.Contains(name)) throw new ArgumentException("Input Axis " + name + " is not setup.");
            return axes.TryGetValue(name, out var v) ? v : 0f;
        }
        public static bool GetMouseButton(int button) => held.Contains("mouse " + button);
        public static bool GetMouseButtonDown(int button) => Down("mouse " + button);
        public static bool GetMouseButtonUp(int button) => Up("mouse " + button);
        public static Vector3 mousePosition => mouse;
        public static bool multiTouchEnabled { get; set; } = true;
        /// <summary>
        /// This is always an empty array in this stub, so no touch input ever arrives, unlike Unity
        /// on a touch device.
        /// </summary>
        public static Touch[] touches => new Touch[0];
    }

    public enum SystemLanguage { English, German, French, Italian, Spanish, Portuguese, Russian, ChineseSimplified, Japanese, Korean, Unknown }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static int targetFrameRate { get; set; }
        public static string persistentDataPath { get; internal set; } = ".";
        public static void Quit() { Engine.quit = true; Engine.Event("quit"); }

        public static SystemLanguage systemLanguage
        {
            get
            {
                var culture = CultureInfo.CurrentUICulture;
                // Any language outside these ten gives Unknown here, while Unity's enum names many
                // more languages.
                switch (culture.TwoLetterISOLanguageName)
                {
                    case "en": return SystemLanguage.English;
                    case "de": return SystemLanguage.German;
                    case "fr": return SystemLanguage.French;
                    case "it": return SystemLanguage.Italian;
                    case "es": return SystemLanguage.Spanish;
                    case "pt": return SystemLanguage.Portuguese;
                    case "ru": return SystemLanguage.Russian;
                    case "zh": return SystemLanguage.ChineseSimplified;
                    case "ja": return SystemLanguage.Japanese;
                    case "ko": return SystemLanguage.Korean;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        /// <summary>
        /// This stub never reports carrier data, only LAN or not reachable, whereas Unity can
        /// return ReachableViaCarrierDataNetwork on mobile networks.
        /// </summary>
        public static NetworkReachability internetReachability =>
            System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
    }

    public static class QualitySettings { public static int vSyncCount { get; set; } }

    // Kept as "key=value" lines in playerprefs.txt in the data folder.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string Path => System.IO.Path.Combine(Application.persistentDataPath, "playerprefs.txt");

        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(Path)) return;
            foreach (var line in File.ReadAllLines(Path))
            {
                int eq = line.IndexOf('=');
                if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
            }
        }
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void SetInt(string key, int value) => values[key] = value.ToString(CultureInfo.InvariantCulture);
        public static void Save()
        {
            var lines = new List<string>();
            foreach (var kv in values) lines.Add(kv.Key + "=" + kv.Value);
            File.WriteAllLines(Path, lines);
            Engine.Event("save playerprefs");
        }
    }
}
