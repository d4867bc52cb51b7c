// Stand-in for Unity's engine (UnityEngine): Application, PlayerPrefs (kept in a file under persistentDataPath) and Debug (the log, on stderr).
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum SystemLanguage { Arabic, Chinese, English, French, German, Italian, Japanese, Portuguese, Russian, Spanish, Unknown }

    public static class Application
    {
        static string persistentPath = Path.Combine(Directory.GetCurrentDirectory(), "Data");

        /// <summary>
        /// Always false here, whereas Unity answers true on Android and iOS players.
        /// </summary>
        public static bool isMobilePlatform { get { return false; } }
        public static bool runInBackground { get { return false; } }
        public static string dataPath { get { return Path.Combine(Directory.GetCurrentDirectory(), "Assets"); } }
        public static string persistentDataPath
        {
            get { return persistentPath; }
            // Unity's persistentDataPath cannot be set; here setting it also drops the cached
            // PlayerPrefs, so they are read again from the new folder.
            set { persistentPath = value; PlayerPrefs.Reload(); }
        }
        // The machine's language, from LANG (fr_FR.UTF-8: French); English where it names none of the listed ones.
        public static SystemLanguage systemLanguage = Language(System.Environment.GetEnvironmentVariable("LANG"));
        static SystemLanguage Language(string lang)
        {
            // ISO 639-1 codes in the order of SystemLanguage.
            int i = System.Array.IndexOf(new[] { "ar", "zh", "en", "fr", "de", "it", "ja", "pt", "ru", "es" }, (lang ?? "").Split('_', '.')[0]);
            return i < 0 ? SystemLanguage.English : (SystemLanguage)i;
        }
        public static readonly List<string> openedUrls = new List<string>();
        public static bool quitting;

        /// <summary>
        /// Only records and prints the URL; Unity opens it.
        /// </summary>
        public static void OpenURL(string url)
        {
            openedUrls.Add(url);
            System.Console.WriteLine("OpenURL " + url);
        }
        public static void Quit() { quitting = true; }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        internal static void Reload() { values = null; }

        static Dictionary<string, string> Values()
        {
            if (values != null) return values;
            values = new Dictionary<string, string>();
            if (File.Exists(FilePath))
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    int tab = line.IndexOf('\t');
                    if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                }
            return values;
        }

        /// <summary>
        /// Each set rewrites the whole file at once, whereas Unity writes preferences to disk on
        /// PlayerPrefs.Save or when the application quits.
        /// </summary>
        static void Set(string key, string value)
        {
            Values()[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in values) lines.Add(pair.Key + "\t" + pair.Value);
            File.WriteAllLines(FilePath, lines);
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values().TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue; }
        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Values().TryGetValue(key, out string v) ? v : defaultValue; }
        public static void SetString(string key, string value) { Set(key, value); }
        public static bool HasKey(string key) { return Values().ContainsKey(key); }
    }

    public static class Debug
    {
        public static void Log(object message) { System.Console.Error.WriteLine(message); }
        public static void LogWarning(object message) { System.Console.Error.WriteLine("Warning: " + message); }
        public static void LogError(object message) { System.Console.Error.WriteLine("Error: " + message); }
        public static void LogException(System.Exception e) { System.Console.Error.WriteLine("Exception: " + e); }
    }

    public class SerializeField : System.Attribute { }
    public class HideInInspector : System.Attribute { }
    public class SpaceAttribute : System.Attribute { public SpaceAttribute(float height) { } }
}
