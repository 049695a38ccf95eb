// Stand-in for the Unity engine: an Android phone's input, the application, the clock and
// PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
    }

    public enum KeyCode
    {
        Home,
        Escape,
        Menu,
    }

    public enum SystemLanguage
    {
        English,
        Japanese,
    }

    public enum RuntimePlatform
    {
        Android,
    }

    public struct Touch
    {
        public TouchPhase phase { get; internal set; }

        public Vector2 position { get; internal set; }
    }

    // A tap is one touch that begins in one frame; as Unity does when it simulates the mouse from
    // touches, the left button is down in that frame at the same point. A key is down for one frame.
    public static class Input
    {
        internal static bool tapped;
        internal static Vector2 point;
        internal static KeyCode? held;

        public static bool multiTouchEnabled { get; set; } = true;

        public static int touchCount => tapped ? 1 : 0;

        public static Vector3 mousePosition => point;

        public static Touch GetTouch(int index) => new Touch { phase = TouchPhase.Began, position = point };

        public static bool GetMouseButtonDown(int button) => tapped && button == 0;

        public static bool GetKey(KeyCode key) => held == key;
    }

    public static class Application
    {
        public static SystemLanguage systemLanguage =>
            (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("ja") ? SystemLanguage.Japanese : SystemLanguage.English;

        public static RuntimePlatform platform => RuntimePlatform.Android;

        public static void Quit()
        {
            Player.HasQuit = true;
            Player.Say("quit");
        }

        // The scene is replaced at the end of the frame.
        public static void LoadLevel(string name) => Player.nextScene = name;
    }

    public static class Time
    {
        public static float deltaTime => 1f / Player.FramesPerSecond;

        public static float time => Player.frame / (float)Player.FramesPerSecond;
    }

    // Kept in memory, or in the file that the host names with KeepIn.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        private static string file;

        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            Player.Say("saved " + key + " = " + value);
            if (file != null)
            {
                File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
            }
        }

        // For the host: reads the values kept in this file and keeps every change there.
        public static void KeepIn(string path)
        {
            file = path;
            if (File.Exists(path))
            {
                foreach (string[] pair in File.ReadAllLines(path).Select(line => line.Split('=')).Where(pair => pair.Length == 2))
                {
                    values[pair[0]] = int.Parse(pair[1]);
                }
            }
        }
    }
}
