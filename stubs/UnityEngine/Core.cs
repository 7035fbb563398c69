// Stand-in for the Unity engine's static services and value types the scripts use: time, input,
// screen, saved preferences, logging, resources, scene loading, random numbers and vectors.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime, unscaledTime;
        public static float timeScale = 1f;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        static bool down, up;
        static List<KeyCode> keys = new List<KeyCode>();

        internal static void Clear() { mousePosition = Vector3.zero; NewFrame(new List<object>()); }
        internal static void NewFrame(List<object> events)
        {
            down = up = false;
            keys.Clear();
            foreach (object e in events)
            {
                if (e is Vector2) { mousePosition = (Vector2)e; down = true; }
                else if (e is KeyCode) keys.Add((KeyCode)e);
                else up = true;
            }
        }
        /// <summary>
        /// Only button 0 ever reports, and only from the events Engine hands NewFrame for that
        /// frame; Unity reads every button from the device.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed size that SetResolution overwrites directly; in Unity these are read-only and
        /// follow the real screen.
        /// </summary>
        public static int width = 1280, height = 800;
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    }

    /// <summary>Saved preferences, kept in memory.</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary and are lost when the program ends, unlike Unity,
        /// which writes them to disk.
        /// </summary>
        static Dictionary<string, object> values = new Dictionary<string, object>();

        static T Get<T>(string key, T defaultValue) { object v; return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue; }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Write(message + ""); }
        public static void LogWarning(object message) { Write("Warning: " + message); }
        /// <summary>
        /// Also adds the message to Engine.Errors, which Unity's LogError does not do.
        /// </summary>
        public static void LogError(object message) { Write("Error: " + message); Engine.Errors.Add(message + ""); }
        static void Write(string line) { Console.WriteLine(line); Engine.Log.Add(line); }
    }

    public static class Application
    {
        public static string loadedLevelName { get { return Engine.activeScene; } }
        /// <summary>There is no browser: the address is logged.</summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    public static class Resources
    {
        public static Object Load(string path) { Object asset; return Engine.resources.TryGetValue(path, out asset) ? asset : null; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public static class GUI
    {
        public static Color color = Color.white;
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) { random = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Mathf
    {
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
    }

    public enum KeyCode { None, Escape }
    public enum ForceMode { Force, Impulse }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public struct Quaternion
    {
        public float w;
        public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadScene(string sceneName) { Engine.sceneToLoad = sceneName; }
        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
    }
}
