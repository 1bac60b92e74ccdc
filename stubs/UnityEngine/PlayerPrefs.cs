// Stand-in for the Unity engine's PlayerPrefs: typed key/value pairs kept in PlayerPrefs.txt in the folder named by
// the environment variable GAME_PREFS_DIR (default: the current directory); one "key<TAB>type<TAB>value" a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;

        static string FilePath {
            get {
                string dir = Environment.GetEnvironmentVariable("GAME_PREFS_DIR");
                return Path.Combine(string.IsNullOrEmpty(dir) ? Directory.GetCurrentDirectory() : dir, "PlayerPrefs.txt");
            }
        }

        static Dictionary<string, object> Prefs {
            get {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, object>();
                string path = FilePath;
                if (!File.Exists(path)) return prefs;
                foreach (string line in File.ReadAllLines(path, Encoding.UTF8)) {
                    string[] p = line.Split('\t');
                    if (p.Length != 3) continue;
                    string v = Unescape(p[2]);
                    prefs[Unescape(p[0])] = p[1] == "i" ? int.Parse(v, CultureInfo.InvariantCulture)
                        : p[1] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
                }
                return prefs;
            }
        }

        internal static void Reload() { prefs = null; }

        public static void Save()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in Prefs) {
                object v = kv.Value;
                sb.Append(Escape(kv.Key)).Append('\t').Append(v is int ? "i" : v is float ? "f" : "s").Append('\t')
                  .Append(Escape(v is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture))).Append('\n');
            }
            string path = FilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++) {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length) {
                    c = s[++i];
                    c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
                }
                sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Every Set rewrites the whole file at once. Unity keeps changes in memory until Save is
        /// called or the application quits.
        /// </summary>
        static void Set(string key, object value) { Prefs[key] = value; Save(); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static int GetInt(string key, int defaultValue = 0) { return Prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
    }
}
