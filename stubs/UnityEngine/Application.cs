// Stand-in for the Unity engine's Time, Input, GUI, Application, Screen, Debug, PlayerPrefs and AndroidJNI: time moves
// by frames, input comes from the Host (no renderer or sound here).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        internal static double real;
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float time { get { return (float)now; } }
        public static float realtimeSinceStartup { get { return (float)real; } }
    }

    public enum KeyCode
    {
        Escape = 27,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static List<KeyCode> keys = new List<KeyCode>();
        internal static Touch[] frameTouches = new Touch[0];
        internal static Vector2? click;

        public static Vector3 acceleration { get { return Host.Tilt; } }
        public static Touch[] touches { get { return (Touch[])frameTouches.Clone(); } }
        public static int touchCount { get { return frameTouches.Length; } }

        public static Touch GetTouch(int index)
        {
            return frameTouches[index];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keys.Contains(key);
        }

        // Unity's key names: "up", "down", "left", "right", "escape".
        public static bool GetKeyDown(string name)
        {
            foreach (KeyCode key in keys)
            {
                string keyName = key.ToString().ToLowerInvariant();
                if (keyName.Replace("arrow", "") == name)
                {
                    return true;
                }
            }
            return false;
        }
    }

    public static class GUI
    {
        // True when the host clicked inside the rect in this frame (GUI coordinates: origin top left).
        public static bool Button(Rect position, string text)
        {
            return Input.click.HasValue && position.Contains(Input.click.Value);
        }
    }

    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10,
        Japanese = 22,
        Korean = 23,
        Unknown = 42
    }

    public static class Application
    {
        internal static object pendingLevel;
        internal static bool pendingAdditive;
        static string dataPath;

        public static int targetFrameRate { get; set; } = -1;

        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "ko": return SystemLanguage.Korean;
                    case "ja": return SystemLanguage.Japanese;
                    case "zh": return SystemLanguage.Chinese;
                    case "en": return SystemLanguage.English;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        // Settable (not in Unity) so that each test can have a fresh folder.
        public static string persistentDataPath
        {
            get { return dataPath ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-game"); }
            set { dataPath = value; }
        }

        // Carried out at the end of the frame: every object not kept by DontDestroyOnLoad goes, then the scene the
        // host registered under that index or name is built.
        public static void LoadLevel(int index) { pendingLevel = index; pendingAdditive = false; }
        public static void LoadLevel(string name) { pendingLevel = name; pendingAdditive = false; }
        public static void LoadLevelAdditive(string name) { pendingLevel = name; pendingAdditive = true; }

        // No renderer: writes an empty file.
        public static void CaptureScreenshot(string filename)
        {
            Directory.CreateDirectory(persistentDataPath);
            File.WriteAllBytes(Path.Combine(persistentDataPath, filename), new byte[0]);
        }
    }

    public static class Screen
    {
        public static int width { get { return 720; } }
        public static int height { get { return 1280; } }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.Output(message == null ? "Null" : message.ToString());
        }

        public static void LogError(object message)
        {
            Host.Output("Error: " + (message == null ? "Null" : message.ToString()));
        }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    public static class AndroidJNI
    {
        // No JVM here: does nothing.
        public static int AttachCurrentThread()
        {
            return 0;
        }
    }
}
