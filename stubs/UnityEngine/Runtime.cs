// Stand-in for the engine API that the game's scripts use (time, input, logging, resources, saved
// preferences, scenes, application), not the engine itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Provides frame-based input, logging, a fixed screen size, resource lookup and JSON-backed
    /// preferences, reading and writing Engine's state and the local file system.
    /// </summary>
    public static class Time
    {
        /// <summary>Game time in seconds: a fixed 1/30 s a frame, so runs repeat.</summary>
        public static float time;
        public static float deltaTime { get { return Engine.FrameTime; } }
        public static int frameCount { get { return Engine.FrameCount; } }
    }

    public enum KeyCode
    {
        /// <summary>
        /// Members are numbered in declaration order, so their integer values differ from Unity's
        /// KeyCode values, and casts to or from int won't match the engine.
        /// </summary>
        None, Backspace, Tab, Return, Escape, Space, Quote, Semicolon,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow, LeftShift, RightShift, LeftControl, RightControl
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> next = new HashSet<KeyCode>();
        internal static readonly HashSet<string> nextButtons = new HashSet<string>();
        static HashSet<KeyCode> now = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
        static HashSet<string> buttonsNow = new HashSet<string>(), buttonsBefore = new HashSet<string>();

        internal static void NextFrame()
        {
            before = now; now = new HashSet<KeyCode>(next);
            buttonsBefore = buttonsNow; buttonsNow = new HashSet<string>(nextButtons);
        }
        internal static void Clear()
        {
            next.Clear(); nextButtons.Clear();
            now.Clear(); before.Clear(); buttonsNow.Clear(); buttonsBefore.Clear();
        }

        public static bool GetKey(KeyCode k) { return now.Contains(k); }
        public static bool GetKeyDown(KeyCode k) { return now.Contains(k) && !before.Contains(k); }
        public static bool GetKeyUp(KeyCode k) { return !now.Contains(k) && before.Contains(k); }
        /// <summary>
        /// A button name that was never set up just reads false here, whereas Unity throws an
        /// ArgumentException for buttons missing from the input settings.
        /// </summary>
        public static bool GetButton(string b) { return buttonsNow.Contains(b); }
        public static bool GetButtonDown(string b) { return buttonsNow.Contains(b) && !buttonsBefore.Contains(b); }
        public static bool GetButtonUp(string b) { return !buttonsNow.Contains(b) && buttonsBefore.Contains(b); }

        /// <summary>"Horizontal" and "Vertical" from the arrow keys, unsmoothed; other axes are 0.</summary>
        public static float GetAxis(string axis)
        {
            // Unity's default Horizontal and Vertical axes also read the A/D and W/S keys, which
            // this ignores.
            switch (axis)
            {
                case "Horizontal": return (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
                case "Vertical": return (GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.DownArrow) ? 1 : 0);
            }
            return 0;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
        public static void LogError(object message)
        {
            Engine.Errors.Add(message?.ToString());
            Console.Error.WriteLine("Error: " + message);
        }
        public static void LogException(Exception e) { LogError(e); }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        /// <summary>A player build, not the editor.</summary>
        public static bool isEditor { get { return false; } }
        public static void Quit() { Engine.QuitRequested = true; }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed at 1920 by 1080, unlike Unity, which reports the actual window
        /// or display size.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    public static class GUIUtility
    {
        /// <summary>The clipboard, held in memory; the host prints and sets it.</summary>
        public static string systemCopyBuffer = "";
    }

    public class TextAsset : Object
    {
        public string text { get; private set; }
        public TextAsset(string text) { this.text = text; }
    }

    public static class Resources
    {
        static readonly Type[] art = { typeof(Sprite), typeof(Texture), typeof(Texture2D), typeof(AudioClip), typeof(Material) };
        static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path) { return Load(path, typeof(Object)); }

        /// <summary>Registered prefabs, files under the resources folder, and blank art named after
        /// its path; anything else is null, as the engine gives.</summary>
        public static Object Load(string path, Type type)
        {
            GameObject prefab;
            if (Engine.prefabs.TryGetValue(path, out prefab))
            {
                if (type.IsAssignableFrom(typeof(GameObject))) return prefab;
                if (typeof(Component).IsAssignableFrom(type)) return prefab.GetComponent(type);
            }
            string dir = Path.GetDirectoryName(Path.Combine(Engine.ResourcesFolder, path));
            string file = Directory.Exists(dir)
                ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").OrderBy(f => f).FirstOrDefault() : null;
            if (file != null)
            {
                // A file's kind comes from its ending: sound files are blank clips, the rest text.
                Type kind = new[] { ".ogg", ".wav", ".mp3" }.Contains(Path.GetExtension(file)) ? typeof(AudioClip) : typeof(TextAsset);
                if (kind == typeof(TextAsset) && type.IsAssignableFrom(kind))
                    return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
                if (type.IsAssignableFrom(kind)) type = kind;
            }
            if (art.Contains(type) && Path.GetFileName(path) != "")
            {
                Object o;
                string key = type.Name + ":" + path;
                if (!placeholders.TryGetValue(key, out o))
                {
                    o = (Object)Activator.CreateInstance(type);
                    o.name = path;
                    placeholders[key] = o;
                }
                return o;
            }
            return null;
        }
    }

    /// <summary>Saved preferences, kept as JSON in a file so progress survives a restart.</summary>
    public static class PlayerPrefs
    {
        static string _filePath = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.json";
        static Dictionary<string, JsonElement> values;

        /// <summary>Stand-in only: where the preferences are kept; setting it reads that file.</summary>
        public static string FilePath { get { return _filePath; } set { _filePath = value; values = null; } }

        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(_filePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(_filePath))
                        : new Dictionary<string, JsonElement>();
                return values;
            }
        }

        static void Set(string key, object value)
        {
            Values[key] = JsonSerializer.SerializeToElement(value);
            // Every set writes the whole file at once, whereas Unity keeps changes in memory until
            // Save is called or the application quits.
            Save();
        }

        public static void Save() { File.WriteAllText(_filePath, JsonSerializer.Serialize(Values)); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static int GetInt(string key, int defaultValue = 0)
        {
            JsonElement e;
            return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number ? e.GetInt32() : defaultValue;
        }
        public static void SetString(string key, string value) { Set(key, value); }
        public static string GetString(string key, string defaultValue = "")
        {
            JsonElement e;
            return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Takes effect at the next frame.</summary>
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
    }
}

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok }

    /// <summary>Each event prints a line, so analytics can be seen.</summary>
    public static class AnalyticsEvent
    {
        static AnalyticsResult Send(string line) { Engine.Output.Add("analytics: " + line); return AnalyticsResult.Ok; }
        public static AnalyticsResult GameStart() { return Send("GameStart"); }
        public static AnalyticsResult LevelStart(object level) { return Send("LevelStart " + level); }
        public static AnalyticsResult LevelComplete(object level) { return Send("LevelComplete " + level); }
        public static AnalyticsResult LevelFail(object level) { return Send("LevelFail " + level); }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object { }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On }
}
