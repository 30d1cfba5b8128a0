// Stand-in for the Unity engine: Time, Debug, Application, PlayerPrefs, Resources/TextAsset, AsyncOperation, WWW, Screen, SleepTimeout, UnityException, Input, attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    // A fixed step per frame, so runs repeat.
    public static class Time
    {
        const float Step = 1f / 30f;
        static float s_time, s_unscaled, s_timeScale = 1f;
        static int s_frame;
        public static float time { get { return s_time; } }
        /// <summary>
        /// Every frame lasts exactly 1/30 s times timeScale, so at timeScale 0.5 deltaTime is about
        /// 0.0167; Unity measures the real time between frames.
        /// </summary>
        public static float deltaTime { get { return Step * s_timeScale; } }
        public static float unscaledDeltaTime { get { return Step; } }
        /// <summary>
        /// This is simulated unscaled time that grows by 1/30 s per frame, not the wall clock that
        /// Unity reports.
        /// </summary>
        public static float realtimeSinceStartup { get { return s_unscaled; } }
        public static int frameCount { get { return s_frame; } }
        public static float timeScale { get { return s_timeScale; } set { s_timeScale = Math.Max(0f, value); } }
        internal static void Advance() { s_time += deltaTime; s_unscaled += Step; s_frame++; }
        internal static void ResetClock() { s_time = s_unscaled = 0f; s_timeScale = 1f; s_frame = 0; }
    }

    public static class Debug
    {
        static void Write(string prefix, object message)
        {
            Console.WriteLine(prefix + (message == null ? "Null" : message.ToString()));
        }
        public static void Log(object message) { Write("", message); }
        /// <summary>
        /// The context argument is ignored here; in Unity it picks out the object in the editor
        /// when the message is selected.
        /// </summary>
        public static void Log(object message, Object context) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogWarning(object message, Object context) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogError(object message, Object context) { Write("Error: ", message); }
        public static void LogFormat(string format, params object[] args) { Write("", string.Format(format, args)); }
        public static void LogWarningFormat(string format, params object[] args) { Write("Warning: ", string.Format(format, args)); }
        public static void LogErrorFormat(string format, params object[] args) { Write("Error: ", string.Format(format, args)); }
        public static void LogException(Exception exception) { Write("Exception: ", exception); }
        /// <summary>
        /// Draws nothing; in Unity the ray appears in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        internal static string s_loadedLevelName = "";
        public static string loadedLevelName { get { return s_loadedLevelName; } }
        public static void LoadLevel(string name) { Host.RequestLoad(name, false); }
        public static void LoadLevelAdditive(string name) { Host.RequestLoad(name, true); }
        public static AsyncOperation LoadLevelAsync(string name) { return Host.RequestLoad(name, false); }
        public static void Quit() { Host.QuitRequested = true; }
        public static bool isPlaying { get { return true; } }
        public static RuntimePlatform platform
        {
            get
            {
                // Only the three desktop player values can come out, chosen from the host
                // operating system; editor and mobile platforms are never reported.
                return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
                    : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
            }
        }
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// Fixed at local-network reachability whatever the real connection; Unity reports the
        /// device's current state.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static string persistentDataPath
        {
            get
            {
                // The path comes from the UNITY_PERSISTENT_DATA_PATH environment variable or a
                // folder under the system temp directory, and is created on each read; Unity uses
                // a per-company, per-product folder.
                string p = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(p)) p = Path.Combine(Path.GetTempPath(), "GamePersistentData");
                Directory.CreateDirectory(p);
                return p;
            }
        }
        // The project folder, where a Unity project keeps Assets (and Resources).
        public static string dataPath
        {
            get { string r = Resources.Root; return r == null ? AppContext.BaseDirectory : Path.GetDirectoryName(r); }
        }
        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
    }

    // Values kept in a file under Application.persistentDataPath, written at each change.
    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> s_values;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }
        static Dictionary<string, object> Values
        {
            get
            {
                if (s_values != null) return s_values;
                s_values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        string[] f = line.Split('\t');
                        if (f.Length != 3) continue;
                        string k = Uri.UnescapeDataString(f[1]), v = Uri.UnescapeDataString(f[2]);
                        s_values[k] = f[0] == "i" ? int.Parse(v) : f[0] == "f" ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : (object)v;
                    }
                return s_values;
            }
        }
        public static void Save()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> p in Values)
            {
                string kind = p.Value is int ? "i" : p.Value is float ? "f" : "s";
                string v = p.Value is float f ? f.ToString("R", System.Globalization.CultureInfo.InvariantCulture) : p.Value.ToString();
                sb.Append(kind).Append('\t').Append(Uri.EscapeDataString(p.Key)).Append('\t').Append(Uri.EscapeDataString(v)).Append('\n');
            }
            File.WriteAllText(FilePath, sb.ToString());
        }
        /// <summary>
        /// Each Set rewrites the whole file at once; Unity keeps changes in memory until Save or
        /// quit.
        /// </summary>
        static void Set(string key, object value) { Values[key] = value; Save(); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v; return Values.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { object v; return Values.TryGetValue(key, out v) && v is float f ? f : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { object v; return Values.TryGetValue(key, out v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
    }

    public class TextAsset : Object
    {
        internal byte[] m_bytes = new byte[0];
        public byte[] bytes { get { return m_bytes; } }
        public string text { get { using (StreamReader r = new StreamReader(new MemoryStream(m_bytes), Encoding.UTF8, true)) return r.ReadToEnd(); } }
        public override string ToString() { return text; }
    }

    // Reads the project's Resources folder: a .wav file of that name is an AudioClip, a file with any other extension a TextAsset; nothing else can be had.
    public static class Resources
    {
        static readonly string[] s_order = { ".bytes", ".txt", ".json", ".xml", ".csv" };
        internal static string Root
        {
            get
            {
                string env = Environment.GetEnvironmentVariable("UNITY_RESOURCES_PATH");
                if (!string.IsNullOrEmpty(env)) return env;
                for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
                    if (Directory.Exists(Path.Combine(d.FullName, "Resources")) && File.Exists(Path.Combine(d.FullName, "Game.sln")))
                        return Path.Combine(d.FullName, "Resources");
                return null;
            }
        }
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        /// <summary>
        /// Only registered prefabs, text files and .wav clips can be loaded, and any other asset
        /// type gives null; Unity loads any kind of asset.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (systemTypeInstance.IsAssignableFrom(typeof(GameObject)) && path != null && Host.s_prefabs.ContainsKey(path)) return Host.LoadPrefab(path);
            string root = Root;
            bool text = systemTypeInstance.IsAssignableFrom(typeof(TextAsset)), clip = systemTypeInstance.IsAssignableFrom(typeof(AudioClip));
            if (root == null || path == null || !text && !clip) return null;
            string dir = Path.Combine(root, Path.GetDirectoryName(path) ?? ""), name = Path.GetFileName(path);
            if (!Directory.Exists(dir)) return null;
            List<string> files = new List<string>(Directory.GetFiles(dir, name + ".*"));
            if (File.Exists(Path.Combine(dir, name))) files.Add(Path.Combine(dir, name));
            files.RemoveAll(f => Path.GetFileNameWithoutExtension(f) != name && Path.GetFileName(f) != name || f.EndsWith(".meta") || (IsWav(f) ? !clip : !text));
            if (files.Count == 0) return null;
            files.Sort((a, b) => Rank(a).CompareTo(Rank(b)) != 0 ? Rank(a).CompareTo(Rank(b)) : string.CompareOrdinal(a, b));
            if (IsWav(files[0])) return AudioClip.FromWav(name, File.ReadAllBytes(files[0]));
            return new TextAsset { name = name, m_bytes = File.ReadAllBytes(files[0]) };
        }
        static bool IsWav(string f) { return Path.GetExtension(f).ToLowerInvariant() == ".wav"; }
        static int Rank(string f) { int i = Array.IndexOf(s_order, Path.GetExtension(f).ToLowerInvariant()); return i < 0 ? s_order.Length : i; }
        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
        /// <summary>
        /// Loads synchronously and is done at once; in Unity the load runs over later frames.
        /// </summary>
        public static ResourceRequest LoadAsync(string path, Type type) { return new ResourceRequest { asset = Load(path, type), m_done = true }; }
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { m_done = true }; }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool m_done;
        public bool isDone { get { return m_done; } }
        public float progress { get { return m_done ? 1f : (allowSceneActivation ? 0f : 0.9f); } }
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
    }

    public sealed class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    // No web access here: a request completes at once with an error.
    public sealed class WWW : IDisposable
    {
        public WWW(string url) { this.url = url; }
        public string url { get; private set; }
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
        /// <summary>
        /// Every request fails at once with this error and nothing is downloaded, unlike Unity,
        /// which fetches the URL.
        /// </summary>
        public string error { get { return "WWW is not available in this player: " + url; } }
        public string text { get { return ""; } }
        public byte[] bytes { get { return new byte[0]; } }
        public Texture2D texture { get { return new Texture2D(2, 2); } }
        public void Dispose() { }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720; Unity reports the real screen or window size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public class UnityException : Exception { }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        Mouse0 = 323, Mouse1, Mouse2
    }

    // No buttons or touches; a key is down for the one frame after Host.PressKey and up in the next.
    public static class Input
    {
        internal static KeyCode s_down = KeyCode.None, s_up = KeyCode.None;
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        /// <summary>
        /// True only in the frame after Host.PressKey, exactly like GetKeyDown; in Unity GetKey
        /// stays true for as long as the key is held.
        /// </summary>
        public static bool GetKey(KeyCode key) { return key != KeyCode.None && key == s_down; }
        public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == s_down; }
        public static bool GetKeyUp(KeyCode key) { return key != KeyCode.None && key == s_up; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
    }

    public sealed class SerializeField : Attribute { }
    public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { Host.RequestLoad(sceneName, mode == LoadSceneMode.Additive); }
    }
}
