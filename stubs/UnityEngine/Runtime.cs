// Stand-in for Unity's runtime services (Application, Screen, Time, Input, Debug, PlayerPrefs,
// Resources, LayerMask) and assets (Texture, Sprite, AudioClip, Material, renderers, AudioSource).
// Headless: nothing is drawn or played; art is a blank placeholder named by its path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8,
        Android = 11, LinuxPlayer = 13, LinuxEditor = 16
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        /// <summary>Set by the host (the device the player runs on).</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "game-persistent");
        public static string identifier { get; set; } = "com.example.game";
        /// <summary>Stand-in only: every URL opened, in order.</summary>
        public static readonly List<string> openedURLs = new List<string>();

        public static void OpenURL(string url)
        {
            openedURLs.Add(url);
            Debug.Log("Application.OpenURL: " + url);
        }

        internal static void RaiseLog(string message, LogType type)
        {
            LogCallback handler = logMessageReceived;
            if (handler != null) handler(message, "", type);
        }
    }

    public static class Debug
    {
        private static readonly object logLock = new object();
        private static void Write(string prefix, object message, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            lock (logLock)
            {
                Console.WriteLine(prefix + text);
                Application.RaiseLog(text, type);
            }
        }
        public static void Log(object message) { Write("", message, LogType.Log); }
        public static void LogWarning(object message) { Write("Warning: ", message, LogType.Warning); }
        public static void LogError(object message) { Write("Error: ", message, LogType.Error); }
        public static void LogException(Exception exception) { Write("Exception: ", exception, LogType.Exception); }
    }

    public static class Screen
    {
        /// <summary>Set by the host.</summary>
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public static class Time
    {
        /// <summary>
        /// Fixed here, unlike Unity, where it is the measured duration of the last frame.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    /// <summary>The mouse (or one finger) in screen pixels, origin bottom-left, set by the host.</summary>
    public static class Input
    {
        private static bool held, down, up;
        public static Vector3 mousePosition { get; private set; }
        /// <summary>
        /// Only button 0 is reported here, unlike Unity, where buttons 1 and 2 are the right and
        /// middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

        internal static void SetMouse(Vector3 position, bool pressed)
        {
            mousePosition = position;
            if (pressed && !held) down = true;
            if (!pressed && held) up = true;
            held = pressed;
        }
        internal static void EndFrame() { down = false; up = false; }
        internal static void Reset() { held = down = up = false; mousePosition = Vector3.zero; }
    }

    public struct LayerMask
    {
        /// <summary>
        /// Only built-in layers are known here: a user-defined layer gives -1, while Unity returns
        /// its index.
        /// </summary>
        private static readonly Dictionary<string, int> layers = new Dictionary<string, int>
        {
            {"Default", 0}, {"TransparentFX", 1}, {"Ignore Raycast", 2}, {"Water", 4}, {"UI", 5}
        };
        public static int NameToLayer(string layerName)
        {
            int layer;
            return layers.TryGetValue(layerName, out layer) ? layer : -1;
        }
    }

    /// <summary>Kept in a file under Application.persistentDataPath, as a device keeps them.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;
        private static string loadedFrom;
        private static readonly object prefsLock = new object();

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        private static Dictionary<string, string> Values()
        {
            if (values == null || loadedFrom != FilePath)
            {
                loadedFrom = FilePath;
                values = File.Exists(loadedFrom)
                    ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(loadedFrom))
                    : new Dictionary<string, string>();
            }
            return values;
        }

        private static void Set(string key, string typed)
        {
            lock (prefsLock)
            {
                Values()[key] = typed;
                // Each set rewrites the file at once here, while Unity keeps changes in memory
                // until Save is called or the application quits.
                Save();
            }
        }

        private static string Get(string key, char type)
        {
            lock (prefsLock)
            {
                string v;
                return Values().TryGetValue(key, out v) && v[0] == type ? v.Substring(2) : null;
            }
        }

        public static void SetString(string key, string value) { Set(key, "s:" + value); }
        public static void SetInt(string key, int value) { Set(key, "i:" + value); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, 's') ?? defaultValue; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { string v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v); }
        public static void Save()
        {
            lock (prefsLock)
            {
                Directory.CreateDirectory(Application.persistentDataPath);
                File.WriteAllText(FilePath, JsonSerializer.Serialize(Values()));
            }
        }
    }

    /// <summary>Missing art: every path loads as a blank placeholder asset named by that path.</summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path) { return Load(path, typeof(Texture2D)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            Type type = systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(Texture) ? typeof(Texture2D) : systemTypeInstance;
            string key = type.FullName + ":" + path;
            Object asset;
            if (!loaded.TryGetValue(key, out asset))
            {
                asset = (Object)Activator.CreateInstance(type, true);
                asset.name = path;
                loaded[key] = asset;
            }
            return asset;
        }
    }

    public class Texture : Object
    {
        public int width { get; set; } = 100;
        public int height { get; set; } = 100;
    }
    public class Texture2D : Texture
    {
        public Texture2D() { }
    }
    public sealed class Sprite : Object
    {
        /// <summary>
        /// Fixed here, unlike Unity, where rect is the sprite's area within its texture.
        /// </summary>
        public Rect rect { get { return new Rect(0, 0, 100, 100); } }
    }
    public sealed class AudioClip : Object
    {
    }

    public class Material : Object
    {
        private readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        private readonly HashSet<string> keywords = new HashSet<string>();
        public Texture mainTexture { get; set; }
        public int renderQueue { get; set; } = 2000;
        public Color color { get; set; } = Color.white;
        public Material() { }
        public Material(Material source)
        {
            name = source.name;
            mainTexture = source.mainTexture;
            renderQueue = source.renderQueue;
            color = source.color;
            ints = new Dictionary<string, int>(source.ints);
            keywords = new HashSet<string>(source.keywords);
        }
        public void SetInt(string name, int value) { ints[name] = value; }
        public int GetInt(string name) { int v; return ints.TryGetValue(name, out v) ? v : 0; }
        public void EnableKeyword(string keyword) { keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { keywords.Remove(keyword); }
    }

    public class Renderer : Component
    {
        private Material instance;
        /// <summary>This renderer's own material, made on first use.</summary>
        public Material material
        {
            // Gives a blank Material here, while Unity copies the renderer's shared material.
            get { if (instance == null) instance = new Material(); return instance; }
            set { instance = value; }
        }
    }
    public class MeshRenderer : Renderer { }

    public class AudioSource : Behaviour
    {
        public bool mute { get; set; }
        public void PlayOneShot(AudioClip oneShot) { if (!mute) Debug.Log("AudioSource.PlayOneShot: " + oneShot.name); }
    }
}
