// Stand-in for the Unity engine (UnityEngine): values, input, log, random numbers, stored settings, resources and
// the application.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return PlayerLoop.keysDown.Contains(key); }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("error: " + message); }
    }

    public static class Mathf
    {
        public static float Clamp01(float value) { return Math.Max(0, Math.Min(1, value)); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // The maximum is excluded.
        public static int Range(int min, int max) { return random.Next(min, max); }
        /// <summary>
        /// NextDouble never returns 1, so max is never returned here; Unity's float Range includes
        /// max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    // Kept in a file beside the build, so values live from one start to the next as they do on a phone.
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
        static readonly Dictionary<string, string> values = File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static int GetInt(string key, int defaultValue = 0) { return HasKey(key) ? int.Parse(values[key]) : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return HasKey(key) ? values[key] : defaultValue; }
        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

        /// <summary>
        /// Every set rewrites the file at once, whereas Unity writes PlayerPrefs to disk only on
        /// Save or on quit.
        /// </summary>
        public static void SetString(string key, string value)
        {
            values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }

        static void Save() { File.WriteAllLines(file, values.Select(pair => pair.Key + "\t" + pair.Value)); }
    }

    // Reads the game's Resources folder beside the build output.
    public static class Resources
    {
        static string Folder(string path) { return Path.Combine(AppContext.BaseDirectory, "Resources", path); }

        /// <summary>
        /// A missing folder throws DirectoryNotFoundException here, where Unity returns null. A
        /// file of any extension matches, and only a TextAsset gets its contents; other assets
        /// carry only a name.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            var folder = Path.GetDirectoryName(Folder(path));
            return Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Select(Make<T>).FirstOrDefault();
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            return Directory.GetFiles(Folder(path)).Select(Make<T>).ToArray();
        }

        static T Make<T>(string file) where T : Object
        {
            var asset = (T)Activator.CreateInstance(typeof(T));
            asset.name = Path.GetFileNameWithoutExtension(file);
            var text = asset as TextAsset;
            if (text != null) text.text = File.ReadAllText(file);
            return asset;
        }
    }

    public enum RuntimePlatform { LinuxEditor = 16, IPhonePlayer = 8, Android = 11 }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxEditor;
        public static string productName = "";

        /// <summary>
        /// In Unity this ends the player; here it only sets PlayerLoop.quit, which stops Program's
        /// read loop after the current line.
        /// </summary>
        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            PlayerLoop.quit = true;
        }
    }
}
