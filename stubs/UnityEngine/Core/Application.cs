// Stand-in for UnityEngine.Application, PlayerPrefs and Debug: paths under one data folder of the run, logs, quit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }
    public enum NetworkReachability { ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;

        static string s_Root;
        /// <summary>Stand-in only: the run's data folder (set by the host before anything reads a path).</summary>
        public static string DataFolder
        {
            get
            {
                if (s_Root == null)
                {
                    s_Root = Environment.GetEnvironmentVariable("UNITY_DATA_DIR");
                    if (string.IsNullOrEmpty(s_Root)) s_Root = Path.Combine(Path.GetTempPath(), "unity-run-" + Guid.NewGuid().ToString("N").Substring(0, 8));
                }
                Directory.CreateDirectory(s_Root);
                return s_Root;
            }
            set { s_Root = Path.GetFullPath(value); }
        }
        static string Sub(string n) { var p = Path.Combine(DataFolder, n); Directory.CreateDirectory(p); return p; }
        public static string persistentDataPath => Sub("persistent");
        public static string streamingAssetsPath => Sub("StreamingAssets");

        /// <summary>
        /// Unity's internetReachability is read-only and reports the device's actual network state,
        /// whereas here it can be set and starts at local-area reachability.
        /// </summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>URLs the game asked to open (the stand-in records them).</summary>
        public static readonly List<string> OpenedUrls = new List<string>();
        /// <summary>
        /// Unity hands the URL to the system to open, whereas this stub only adds it to OpenedUrls
        /// and logs it.
        /// </summary>
        public static void OpenURL(string url) { OpenedUrls.Add(url); Debug.Log("[OpenURL] " + url); }
        public static void Quit() => PlayerLoop.RequestQuit();

        internal static void Emit(string condition, string stack, LogType type)
        {
            try { logMessageReceived?.Invoke(condition, stack, type); } catch { }
            try { logMessageReceivedThreaded?.Invoke(condition, stack, type); } catch { }
        }
    }

    public sealed class Debug
    {
        /// <summary>
        /// Unity also writes each message to its console or log file, whereas here messages only
        /// reach the logMessageReceived handlers, so nothing is printed when no handler is
        /// attached.
        /// </summary>
        public static void Log(object message) => Emit(message, LogType.Log);
        public static void LogWarning(object message) => Emit(message, LogType.Warning);
        public static void LogError(object message) => Emit(message, LogType.Error);
        public static void LogException(Exception exception) => Application.Emit(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception);
        public static void LogException(Exception exception, Object context) => LogException(exception);
        public static void Assert(bool condition) { if (!condition) Emit("Assertion failed", LogType.Assert); }
        static void Emit(object message, LogType type) => Application.Emit(message?.ToString() ?? "Null", type >= LogType.Log ? "" : Environment.StackTrace, type);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> s_Data;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, JsonElement> Data
        {
            get
            {
                if (s_Data != null) return s_Data;
                try { s_Data = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) : null; } catch { s_Data = null; }
                return s_Data ??= new Dictionary<string, JsonElement>();
            }
        }
        /// <summary>
        /// Each set writes the whole file at once, whereas Unity keeps changes in memory until Save
        /// is called or the application quits.
        /// </summary>
        static void Set(string key, object v) { Data[key] = JsonSerializer.SerializeToElement(v); Save(); }

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Data.TryGetValue(key, out var e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out var i) ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue) => Data.TryGetValue(key, out var e) && e.ValueKind == JsonValueKind.Number ? e.GetSingle() : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Data.TryGetValue(key, out var e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static void DeleteKey(string key) { if (Data.Remove(key)) Save(); }
        public static void Save()
        {
            try { File.WriteAllText(FilePath, JsonSerializer.Serialize(Data, new JsonSerializerOptions { WriteIndented = true })); }
            catch (Exception e) { Console.Error.WriteLine("PlayerPrefs save failed: " + e.Message); }
        }
    }
}
