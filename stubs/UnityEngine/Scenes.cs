// Stand-in for Unity's Application, SceneManager and PlayerPrefs (UnityEngine): scenes from the host's builders, prefs in a file; not the engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public enum SystemLanguage { Arabic, Chinese, Dutch, English, French, German, Italian, Japanese, Korean, Portuguese, Russian, Spanish, Unknown }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static void LoadLevel(string name) { Engine.QueueLoad(name, null); }
        public static AsyncOperation LoadLevelAsync(string levelName) { var op = new AsyncOperation(); Engine.QueueLoad(levelName, op); return op; }
        public static AsyncOperation LoadLevelAsync(int index) { return LoadLevelAsync(Engine.SceneName(index)); }
        public static string loadedLevelName { get { return Engine._scene; } }
        public static int loadedLevel { get { return Engine._buildIndex.IndexOf(Engine._scene); } }
        /// <summary>
        /// Always reports a local-network connection; Unity reports the device's actual
        /// reachability.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        /// <summary>
        /// Only writes the address to the output; Unity opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url) { Engine.Say("[url] " + url); }

        // The phone's language: the LANG variable (fr_FR.UTF-8 -> French); English when unset or unknown.
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = (Environment.GetEnvironmentVariable("LANG") ?? "").ToLowerInvariant();
                int cut = lang.IndexOfAny(new[] { '_', '.', '-', '@' });
                switch (cut >= 0 ? lang.Substring(0, cut) : lang)
                {
                    case "ar": return SystemLanguage.Arabic;
                    case "zh": return SystemLanguage.Chinese;
                    case "nl": return SystemLanguage.Dutch;
                    case "fr": return SystemLanguage.French;
                    case "de": return SystemLanguage.German;
                    case "it": return SystemLanguage.Italian;
                    case "ja": return SystemLanguage.Japanese;
                    case "ko": return SystemLanguage.Korean;
                    case "pt": return SystemLanguage.Portuguese;
                    case "ru": return SystemLanguage.Russian;
                    case "es": return SystemLanguage.Spanish;
                    default: return SystemLanguage.English;
                }
            }
        }
    }

    // Kept in the file that UNITY_PLAYERPREFS names (default PlayerPrefs.txt in the working folder), a key a line,
    // written at every change and read again when the variable changes.
    public static class PlayerPrefs
    {
        static Dictionary<string, KeyValuePair<char, string>> _data;
        static string _path;

        static Dictionary<string, KeyValuePair<char, string>> Data
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");
                if (string.IsNullOrEmpty(p)) p = "PlayerPrefs.txt";
                if (_data != null && p == _path) return _data;
                _path = p;
                _data = new Dictionary<string, KeyValuePair<char, string>>();
                if (File.Exists(p))
                    foreach (var line in File.ReadAllLines(p))
                    {
                        var f = line.Split('\t');
                        if (f.Length == 3 && f[0].Length == 1) _data[Unescape(f[1])] = new KeyValuePair<char, string>(f[0][0], Unescape(f[2]));
                    }
                return _data;
            }
        }

        internal static void Reload() { _data = null; }

        public static void SetString(string key, string value) { Put(key, 's', value ?? ""); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, 's', out var v) ? v : defaultValue; }
        public static bool HasKey(string key) { return Data.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Data.Remove(key)) Save(); }

        public static void Save()
        {
            var sb = new StringBuilder();
            foreach (var kv in Data) sb.Append(kv.Value.Key).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value.Value)).Append('\n');
            var dir = Path.GetDirectoryName(Path.GetFullPath(_path));
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllText(_path, sb.ToString());
        }

        static void Put(string key, char type, string value) { Data[key] = new KeyValuePair<char, string>(type, value); Save(); }
        static bool Get(string key, char type, out string value)
        {
            value = null;
            if (!Data.TryGetValue(key, out var e) || e.Key != type) return false;
            value = e.Value;
            return true;
        }
        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
    }
}
