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
    }

    public static class Debug
    {
        static void Write(string kind, object message) { Console.WriteLine(kind + (message == null ? "Null" : message.ToString())); }
        public static void Log(object message) { Write("", message); }
        public static void LogWarning(object message) { Write("[Warning] ", message); }
        public static void LogError(object message) { Write("[Error] ", message); }
        public static void LogException(Exception e) { Write("[Exception] ", e); }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string persistentDataPath { get { return EngineHost.PersistentDataPath; } }
        /// <summary>
        /// Always reports a local network, whatever the machine's connection; Unity reports the
        /// actual state.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        /// <summary>
        /// A fixed value here; Unity returns the product name set in the player settings.
        /// </summary>
        public static string productName { get { return "Game"; } }
        public static int targetFrameRate = -1;
        public static bool runInBackground;
        public static void Quit() { EngineHost.QuitRequested = true; }
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        public static AsyncOperation LoadLevelAsync(string name) { return SceneManagement.SceneManager.LoadSceneAsync(name); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed sizes here; Unity reports the current window or display.
        /// </summary>
        public static int width = 1280, height = 720;
        public static int sleepTimeout;
    }

    public enum KeyCode { None = 0, Escape = 27 }

    // No keyboard, mouse or touch here: the host clicks through the interface stand-in.
    public static class Input
    {
        public static bool multiTouchEnabled;
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Returns the machine name; Unity returns a device-derived identifier, not a readable
        /// name.
        /// </summary>
        public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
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
        /// <summary>
        /// Every set writes the file at once, where Unity keeps changes in memory until Save or
        /// quit.
        /// </summary>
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
