// Stand-in for the Unity engine: saved preferences, kept in memory and in PlayerPrefs.txt under persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";
        private const char IntType = 'i';
        private const char StringType = 's';

        private struct Entry
        {
            public char type;
            public string value;
        }

        private static readonly object gate = new object();
        private static Dictionary<string, Entry> store;
        private static string loadedFrom;

        public static void SetInt(string key, int value)
        {
            Set(key, IntType, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            lock (gate)
            {
                Entry e;
                int v;
                if (Store().TryGetValue(key, out e) && e.type == IntType
                    && int.TryParse(e.value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out v))
                    return v;
                return defaultValue;
            }
        }

        public static void SetString(string key, string value)
        {
            Set(key, StringType, value ?? "");
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static string GetString(string key, string defaultValue)
        {
            lock (gate)
            {
                Entry e;
                if (Store().TryGetValue(key, out e) && e.type == StringType) return e.value;
                return defaultValue;
            }
        }

        public static bool HasKey(string key)
        {
            lock (gate) return Store().ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            lock (gate)
            {
                if (Store().Remove(key)) Write();
            }
        }

        public static void DeleteAll()
        {
            lock (gate)
            {
                Store().Clear();
                Write();
            }
        }

        public static void Save()
        {
            lock (gate)
            {
                Store();
                Write();
            }
        }

        // Forgets the in-memory copy; the next use reads the file again.
        internal static void Reset()
        {
            lock (gate)
            {
                store = null;
                loadedFrom = null;
            }
        }

        /// <summary>
        /// Each set writes the whole store to the file at once, and DeleteKey and DeleteAll do the
        /// same. Unity instead keeps changes in memory and writes them on Save or when the
        /// application quits.
        /// </summary>
        private static void Set(string key, char type, string value)
        {
            lock (gate)
            {
                Store()[key] = new Entry { type = type, value = value };
                Write();
            }
        }

        /// <summary>
        /// The file is read again whenever Application.persistentDataPath differs from the folder
        /// it was last loaded from, so each folder keeps its own preferences. Unity does not tie
        /// its saved preferences to that path.
        /// </summary>
        private static Dictionary<string, Entry> Store()
        {
            string folder = Application.persistentDataPath;
            if (store != null && folder == loadedFrom) return store;
            store = new Dictionary<string, Entry>();
            loadedFrom = folder;
            string path = Path.Combine(folder, FileName);
            if (!File.Exists(path)) return store;
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3 || parts[0].Length != 1) continue;
                store[Unescape(parts[1])] = new Entry { type = parts[0][0], value = Unescape(parts[2]) };
            }
            return store;
        }

        private static void Write()
        {
            var sb = new StringBuilder();
            foreach (var pair in store)
            {
                sb.Append(pair.Value.type).Append('\t').Append(Escape(pair.Key)).Append('\t')
                  .Append(Escape(pair.Value.value)).Append('\n');
            }
            Directory.CreateDirectory(loadedFrom);
            File.WriteAllText(Path.Combine(loadedFrom, FileName), sb.ToString(), new UTF8Encoding(false));
        }

        private static string Escape(string s)
        {
            if (s == null) return "";
            var sb = new StringBuilder(s.Length);
            foreach (char c in s)
            {
                switch (c)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }

        private static string Unescape(string s)
        {
            var sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c != '\\' || i + 1 >= s.Length)
                {
                    sb.Append(c);
                    continue;
                }
                char n = s[++i];
                switch (n)
                {
                    case 't': sb.Append('\t'); break;
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    default: sb.Append(n); break;
                }
            }
            return sb.ToString();
        }
    }
}
