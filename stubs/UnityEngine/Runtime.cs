// Stand-in for UnityEngine's static services: Time, Debug, Application, Screen, Input, SystemInfo, PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime, unscaledTime, unscaledDeltaTime, timeScale = 1f;
        public static int frameCount;
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static float timeSinceLevelLoad { get { return time - EngineHost.levelLoadTime; } }
        public static float fixedDeltaTime = 0.02f;
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static bool isDebugBuild { get { return true; } }
        static void Write(LogType type, object message)
        {
            string s = message == null ? "Null" : message.ToString();
            Console.WriteLine(type == LogType.Log ? s : "[" + type + "] " + s);
            Application.Raise(s, type);
        }
        public static void Log(object message) { Write(LogType.Log, message); }
        public static void Log(object message, Object context) { Write(LogType.Log, message); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args)); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }
        public static void LogException(Exception e) { Write(LogType.Exception, e); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void Raise(string s, LogType type) { logMessageReceived?.Invoke(s, "", type); }
        internal static void ResetEvents() { logMessageReceived = null; }

        public static string persistentDataPath { get { return EngineHost.PersistentDataPath; } }
        public static string dataPath { get { return AppContext.BaseDirectory; } }
        public static string streamingAssetsPath { get { return Path.Combine(EngineHost.ResourcesPath, "StreamingAssets"); } }
        public static string temporaryCachePath { get { return Path.GetTempPath(); } }
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static string version { get { return "1.0"; } }
        public static string productName { get { return "Game"; } }
        public static int targetFrameRate = -1;
        public static bool runInBackground;
        public static string loadedLevelName { get { return SceneManagement.SceneManager.GetActiveScene().name; } }
        public static void Quit() { EngineHost.QuitRequested = true; }
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        public static AsyncOperation LoadLevelAsync(string name) { return SceneManagement.SceneManager.LoadSceneAsync(name); }
    }

    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

    public static class Screen
    {
        public static int width = 1280, height = 720;
        public static float dpi = 96f;
        public static int sleepTimeout;
        public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
    }

    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Menu = 319, Mouse0 = 323, Mouse1 = 324 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static int touchCount { get { return 0; } }
        public static bool anyKeyDown { get { return false; } }
        public static bool multiTouchEnabled;
        public static Touch GetTouch(int index) { throw new ArgumentOutOfRangeException(nameof(index)); }
        public static bool GetKey(KeyCode key) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetKeyUp(KeyCode key) { return false; }
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static float GetAxis(string axis) { return 0f; }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
        public static string deviceModel { get { return "PC"; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
        internal static void Reset() { prefs = null; }
        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null)
                    prefs = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
                return prefs;
            }
        }
        static void Set(string key, string value) { Prefs[key] = value; Save(); }
        static string Get(string key) { return Prefs.TryGetValue(key, out var v) ? v : null; }
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));
        }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
        public static void DeleteAll() { Prefs.Clear(); Save(); }
        public static void SetString(string key, string value) { Set(key, "s" + value); }
        public static void SetInt(string key, int value) { Set(key, "i" + value); }
        public static void SetFloat(string key, float value) { Set(key, "f" + value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { string v = Get(key); return v != null && v[0] == 's' ? v.Substring(1) : defaultValue; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { string v = Get(key); return v != null && v[0] == 'i' ? int.Parse(v.Substring(1)) : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue)
        {
            string v = Get(key);
            return v != null && v[0] == 'f' ? float.Parse(v.Substring(1), System.Globalization.CultureInfo.InvariantCulture) : defaultValue;
        }
    }
}
