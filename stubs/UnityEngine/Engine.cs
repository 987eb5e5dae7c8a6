// Stand-in of the rest of the Unity engine that the scripts use: attributes, Debug, Screen,
// PlayerPrefs (kept in the file PlayerPrefs.txt), SceneManager, and the assets Material, Sprite,
// Texture2D and Animator. Only the members that are called.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    // Such a static method runs once, after the first scene has loaded.
    [AttributeUsage(AttributeTargets.Method)]
    public class RuntimeInitializeOnLoadMethodAttribute : Attribute
    {
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen { get; private set; } = true;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    // Values by key, written by Save to a file that is read back at start.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static readonly Dictionary<string, object> values = !File.Exists(FileName) ? new Dictionary<string, object>()
            : File.ReadLines(FileName).Select(l => l.Split('\t')).ToDictionary(p => p[0],
                p => p[1] == "int" ? (object)int.Parse(p[2], CultureInfo.InvariantCulture) : float.Parse(p[2], CultureInfo.InvariantCulture));

        public static float GetFloat(string key, float defaultValue) => values.GetValueOrDefault(key) is float f ? f : defaultValue;
        public static int GetInt(string key, int defaultValue) => values.GetValueOrDefault(key) is int i ? i : defaultValue;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteKey(string key) => values.Remove(key);

        public static void Save() => File.WriteAllLines(FileName, values.Select(p =>
            string.Join('\t', p.Key, p.Value is int ? "int" : "float", Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Material(string name)
        {
            this.name = name;
        }

        public void SetFloat(string name, float value) => floats[name] = value;

        // The name with the floats set on it, as the screen shows it.
        public override string ToString() => name + string.Concat(floats.Select(f => string.Create(CultureInfo.InvariantCulture, $" {f.Key}={f.Value}")));
    }

    public class Sprite : Object
    {
    }

    public class Texture2D : Object
    {
    }

    public class Animator : Component
    {
        public string state { get; private set; }

        public void Play(string stateName) => state = stateName;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Loaded at the end of the frame.
        public static void LoadScene(string sceneName) => Host.PendingScene = sceneName;
    }
}
