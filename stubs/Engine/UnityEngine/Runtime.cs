// Stand-in for the Unity engine (UnityEngine): Time, Debug, Application, Screen, Input, PlayerPrefs, SystemInfo, Resources, TextAsset, AssetBundle and the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's runtime services for a run with no device. It has a clock whose values are
    /// set only inside this assembly, and console logging that also feeds the registered log
    /// callback. Screen and input values are fixed. Player preferences are kept in a tab-separated
    /// text file. Resources loading reads text files from RootPath and otherwise makes blank
    /// placeholder assets.
    /// </summary>
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        static void Write(LogType type, object message)
        {
            var text = message?.ToString() ?? "Null";
            if (type == LogType.Log) Console.WriteLine(text); else Console.Error.WriteLine($"{type}: {text}");
            // The stack trace passed to the callback is always empty here. Unity passes the real
            // one. The context argument of the overloads is dropped.
            Application.logCallback?.Invoke(text, "", type);
        }
        public static void Log(object message) => Write(LogType.Log, message);
        public static void Log(object message, Object context) => Write(LogType.Log, message);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogWarning(object message, Object context) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogError(object message, Object context) => Write(LogType.Error, message);
        public static void LogException(Exception e) => Write(LogType.Exception, e);
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        /// <summary>
        /// This does nothing here. In Unity it pauses the Editor.
        /// </summary>
        public static void Break() { }
        /// <summary>
        /// This is always true here. Unity gives false in non-development player builds.
        /// </summary>
        public static bool isDebugBuild => true;
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        internal static LogCallback logCallback;

        public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsEditor;
        public static bool isEditor => platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor;
        public static string dataPath { get; set; } = Directory.GetCurrentDirectory();
        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "UnityStandIn");
        public static string streamingAssetsPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "StreamingAssets");
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string loadedLevelName { get; internal set; } = "";
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        public static bool hasQuit { get; private set; }

        public static void RegisterLogCallback(LogCallback handler) => logCallback = handler;
        /// <summary>
        /// This only logs the url. Unity opens it in the system's browser.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
        /// <summary>
        /// This only sets hasQuit. A Unity player shuts down instead.
        /// </summary>
        public static void Quit() => hasQuit = true;

        // The scene comes in at the next frame; the operation is done once it has.
        public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
        {
            bool loaded = false;
            var op = new AsyncOperation { doneCheck = () => loaded };
            EngineLoop.pendingLoads.Add(() => { EngineLoop.levelLoad = true; EngineLoop.LoadScene(levelName); EngineLoop.levelLoad = false; loaded = true; });
            return op;
        }
    }

    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }
    public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

    /// <summary>
    /// These are fixed defaults that nothing reads from a display. Unity reports the real screen
    /// size and dpi.
    /// </summary>
    public static class Screen
    {
        public static int width { get; set; } = 960;
        public static int height { get; set; } = 640;
        public static float dpi => 160;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }
    }

    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, P = 112 }
    public struct AccelerationEvent { public Vector3 acceleration; public float deltaTime; }

    // No keyboard, mouse, touch or sensors here: nothing is ever pressed.
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => false;
        public static bool GetMouseButton(int button) => false;
        public static int touchCount => 0;
        public static bool compensateSensors { get; set; }
        public static int accelerationEventCount => 0;
        public static AccelerationEvent[] accelerationEvents => new AccelerationEvent[0];
    }

    public static class SystemInfo
    {
        /// <summary>
        /// This is built from the machine name. Unity gives a hardware-derived identifier.
        /// </summary>
        public static string deviceUniqueIdentifier => "standin-" + Environment.MachineName.ToLowerInvariant();
    }

    // Kept in a text file (key, type, value per line) under Application.persistentDataPath.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        var p = line.Split('\t');
                        if (p.Length < 3) continue;
                        var k = Uri.UnescapeDataString(p[0]); var v = Uri.UnescapeDataString(p[2]);
                        values[k] = p[1] == "i" ? int.Parse(v) : p[1] == "f" ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : (object)v;
                    }
                return values;
            }
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, Values.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" + (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" +
                Uri.EscapeDataString(Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture))));
        }

        /// <summary>
        /// Every set writes the whole file at once. Unity keeps changes in memory until Save or
        /// quit.
        /// </summary>
        static void Set(string key, object v) { Values[key] = v; Save(); }
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) { Values.Remove(key); Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
    }

    public class TextAsset : Object
    {
        internal byte[] data = new byte[0];
        public TextAsset() { }
        internal TextAsset(string name, byte[] data) { this.name = name; this.data = data; }
        public string text => Files.Decode(data);
        public byte[] bytes => data;
    }

    static class Files
    {
        // Paths may use '\' as on Windows; file:// urls are accepted.
        internal static string Local(string path)
        {
            if (path.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) path = Uri.UnescapeDataString(path.Substring(7));
            if (path.StartsWith("/") && path.Length > 2 && path[2] == ':') path = path.Substring(1);
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        internal static string Decode(byte[] b)
        {
            if (b.Length >= 2 && b[0] == 0xFF && b[1] == 0xFE) return System.Text.Encoding.Unicode.GetString(b, 2, b.Length - 2);
            if (b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF) return System.Text.Encoding.UTF8.GetString(b, 3, b.Length - 3);
            return System.Text.Encoding.UTF8.GetString(b);
        }
    }

    public static class Resources
    {
        /// <summary>Folder that Resources.Load reads from (the project's Resources/); set by the start.</summary>
        public static string RootPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "Resources");
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        // A text file under RootPath (any extension) is a TextAsset; a path with no file is missing art: a blank placeholder.
        public static Object Load(string path, Type type)
        {
            var key = RootPath + "|" + path + "|" + type.Name;
            if (loaded.TryGetValue(key, out var o) && o != null) return o;
            var file = FindFile(Path.Combine(Files.Local(RootPath), Files.Local(path)));
            // Only a request for Object or TextAsset reads the file. Any other type, and any
            // missing file, gets a blank from Blank, where Unity's Resources.Load returns null.
            if (file != null && (type == typeof(Object) || type == typeof(TextAsset)))
                o = new TextAsset(Path.GetFileNameWithoutExtension(file), File.ReadAllBytes(file));
            else o = Blank(path, type);
            return loaded[key] = o;
        }

        static string FindFile(string full)
        {
            if (File.Exists(full)) return full;
            var dir = Path.GetDirectoryName(full);
            return Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(full) + ".*").OrderBy(f => f).FirstOrDefault() : null;
        }

        // A blank placeholder for missing art: a prefab (GameObject, not in the scene) or an empty asset of the type asked for.
        internal static Object Blank(string path, Type type)
        {
            var name = Path.GetFileNameWithoutExtension(path.Replace('\\', '/'));
            if (type == typeof(Object) || type == typeof(GameObject))
                return new GameObject(name) { placeholder = true, asset = true, file = path };
            if (typeof(Component).IsAssignableFrom(type)) return new GameObject(name) { placeholder = true, asset = true, file = path }.GetComponent(type);
            if (type.IsAbstract) type = type == typeof(Texture) ? typeof(Texture2D) : null;
            if (type == null) return null;
            var a = (Object)Activator.CreateInstance(type, true);
            a.name = name;
            return a;
        }

        public static Object LoadAssetAtPath(string assetPath, Type type) => Load(assetPath, type);
        public static T LoadAssetAtPath<T>(string assetPath) where T : Object => Load(assetPath, typeof(T)) as T;
        public static Object[] FindObjectsOfTypeAll(Type type) => Object.ToArray(EngineLoop.Find(type, true), type);
        /// <summary>
        /// Nothing is unloaded here.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }

    public class AssetBundle : Object
    {
        public Object Load(string name) => Load(name, typeof(Object));
        /// <summary>
        /// Nothing is read from a bundle: every name gives a blank placeholder. Unity returns the
        /// bundled asset, or null if the bundle does not hold it.
        /// </summary>
        public Object Load(string name, Type type) => Resources.Blank(name, type);
        public AssetBundleRequest LoadAsync(string name, Type type) => new AssetBundleRequest { asset = Load(name, type) };
        public void Unload(bool unloadAllLoadedObjects) { }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } public AddComponentMenu(string menuName, int order) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}
