// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): time, input, PlayerPrefs,
// scenes, yield instructions, logging and the small static services the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public static class Time
    {
        public static float frameStep = 0.02f;
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
        internal static bool inFixedStep;
        internal static double timeAsDouble;
        public static float time { get { return (float)timeAsDouble; } }
        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameStep * timeScale; } }
        public static float unscaledDeltaTime { get { return frameStep; } }

        internal static void BeginFrame() { timeAsDouble += frameStep * timeScale; }
        internal static void Reset() { timeScale = 1f; timeAsDouble = 0; inFixedStep = false; }
    }

    public enum KeyCode { None, Space, Escape, Return, E, LeftArrow, RightArrow, UpArrow, DownArrow }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static readonly Dictionary<string, KeyCode> names = new Dictionary<string, KeyCode>
        {
            { "space", KeyCode.Space }, { "escape", KeyCode.Escape }, { "return", KeyCode.Return }, { "e", KeyCode.E },
            { "left", KeyCode.LeftArrow }, { "right", KeyCode.RightArrow }, { "up", KeyCode.UpArrow }, { "down", KeyCode.DownArrow },
        };

        internal static void Press(KeyCode key) { if (held.Add(key)) down.Add(key); }
        internal static void Release(KeyCode key) { held.Remove(key); }
        internal static void EndFrame() { down.Clear(); }
        internal static void Reset() { held.Clear(); down.Clear(); }

        /// <summary>
        /// An unknown key name maps to KeyCode.None and reads as not pressed, where Unity throws an
        /// ArgumentException.
        /// </summary>
        static KeyCode Key(string name) { KeyCode k; return names.TryGetValue(name, out k) ? k : KeyCode.None; }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyDown(string name) { return GetKeyDown(Key(name)); }
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKey(string name) { return GetKey(Key(name)); }

        /// <summary>
        /// Returns exactly -1, 0 or 1 at once, with no smoothing as in Unity's configured axes, and
        /// 0 for an unknown axis name where Unity throws.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            if (axisName == "Horizontal") return (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
            if (axisName == "Vertical") return (GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.DownArrow) ? 1 : 0);
            return 0;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values exist only in this process's memory and are gone on the next run, unlike Unity,
        /// which saves them to disk.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        static T Get<T>(string key, T defaultValue) { object v; return values.TryGetValue(key, out v) && v is T t ? t : defaultValue; }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        /// <summary>
        /// Draws nothing, where Unity draws a line in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir) { }
    }

    public static class Application
    {
        public static void OpenURL(string url) { EngineHost.openedUrls.Add(url); Debug.Log("OpenURL " + url); }
        public static AsyncOperation LoadLevelAsync(string name) { return EngineHost.RequestLoad(name); }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public static class Resources
    {
        /// <summary>No art or sound ships: a blank placeholder of that name (the scripts load only sounds by name).</summary>
        public static Object Load(string path) { return new AudioClip { name = path }; }
    }

    public class YieldInstruction { }
    public abstract class CustomYieldInstruction : YieldInstruction { public abstract bool keepWaiting { get; } }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal double resumeAt;
        internal int frame;
        internal bool done;
    }

    public class AsyncOperation : YieldInstruction { public bool isDone { get; internal set; } }

    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(int buildIndex, string name) { this.buildIndex = buildIndex; this.name = name; }
        public int buildIndex { get; }
        public string name { get; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return EngineHost.activeScene; }
        public static void LoadScene(int index) { EngineHost.RequestLoad(index); }
        public static void LoadScene(string name) { EngineHost.RequestLoad(name); }
        public static AsyncOperation LoadSceneAsync(int index) { return EngineHost.RequestLoad(index); }
        public static AsyncOperation LoadSceneAsync(string name) { return EngineHost.RequestLoad(name); }
    }
}
