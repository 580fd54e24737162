// Stand-in for the Unity engine's static services: Application, Screen, PlayerPrefs, Debug, Time,
// Random, Mathf, Resources and Input, answering as an Android phone does (see Stubs.Device).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Stubs;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsEditor, IPhonePlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static string loadedLevelName => Engine.SceneName;
        public static void OpenURL(string url) => Device.Print("url " + url);
        public static void Quit() => Engine.Quit();
        public static void LoadLevel(string name) => Engine.RequestLoad(name);
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width => Device.ScreenSize[0];
        public static int height => Device.ScreenSize[1];

        public static int sleepTimeout
        {
            get => timeout;
            set { timeout = value; Device.Print(value == SleepTimeout.NeverSleep ? "screen stays awake" : "screen sleeps after " + value + " s"); }
        }

        static int timeout = -2;
    }

    /// <summary>Kept in a file in the prefs folder; Save writes it, as the engine does at quit too.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string File => Path.Combine(Device.PrefsFolder, "playerprefs.txt");

        static Dictionary<string, string> Values => values ??= System.IO.File.Exists(File)
            ? System.IO.File.ReadAllLines(File).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => Uri.UnescapeDataString(p[1]))
            : new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value.ToString();
        public static void SetString(string key, string value) => Values[key] = value;

        public static void Save()
        {
            Directory.CreateDirectory(Device.PrefsFolder);
            System.IO.File.WriteAllLines(File, Values.Select(p => p.Key + "\t" + Uri.EscapeDataString(p.Value)));
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Device.Print(message?.ToString());
        public static void LogError(object message) => Device.Print("error: " + message);
    }

    public static class Time
    {
        public static float deltaTime => Engine.DeltaTime;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    }

    public class TextAsset : Object
    {
        public string text { get; set; }
    }

    public static class Resources
    {
        /// <summary>Reads Resources/&lt;path&gt;.txt beside the game; null when there is none.</summary>
        public static Object Load(string path)
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return System.IO.File.Exists(file) ? new TextAsset { name = Path.GetFileName(path), text = System.IO.File.ReadAllText(file) } : null;
        }
    }

    public enum KeyCode { Escape }

    public enum TouchPhase { Began }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static int touchCount => Engine.Touch.HasValue ? 1 : 0;
        /// <summary>
        /// Any index gives the one touch and always in phase Began, and with no touch
        /// Engine.Touch.Value throws. Unity's GetTouch reports the touch's real phase.
        /// </summary>
        public static Touch GetTouch(int index) => new Touch { phase = TouchPhase.Began, position = Engine.Touch.Value };
        public static Vector3 mousePosition => Engine.Touch ?? Vector3.zero;
        /// <summary>
        /// The button number is ignored: any touch counts as a press of every button, while Unity
        /// checks the button asked for.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => Engine.Touch.HasValue;
        public static bool GetKeyDown(KeyCode key) => Engine.KeysDown.Contains(key);
    }
}
