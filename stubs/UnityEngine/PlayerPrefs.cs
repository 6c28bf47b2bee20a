// Stand-in for Unity's PlayerPrefs: keys and values kept in playerprefs.txt under Application.persistentDataPath, written on every change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string FileName = "playerprefs.txt";

        /// <summary>Each key's type letter (i, f or s) and value as text.</summary>
        static readonly Dictionary<string, KeyValuePair<char, string>> _values = new Dictionary<string, KeyValuePair<char, string>>();
        static string _loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, FileName); } }

        /// <summary>Reads the file again whenever persistentDataPath points somewhere else.</summary>
        static void Load()
        {
            string path = FilePath;
            if (path == _loadedFrom) return;
            _loadedFrom = path;
            _values.Clear();
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3 || parts[1].Length != 1) continue;
                _values[Unescape(parts[0])] = new KeyValuePair<char, string>(parts[1][0], Unescape(parts[2]));
            }
        }

        static void Write()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, KeyValuePair<char, string>> e in _values)
                sb.Append(Escape(e.Key)).Append('\t').Append(e.Value.Key).Append('\t').Append(Escape(e.Value.Value)).Append('\n');
            File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false));
        }

        static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c != '\\' || i + 1 == s.Length)
                {
                    sb.Append(c);
                    continue;
                }
                char n = s[++i];
                sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
            }
            return sb.ToString();
        }

        static void Set(string key, char type, string value)
        {
            Load();
            _values[key] = new KeyValuePair<char, string>(type, value);
            Write();
        }

        static bool TryGet(string key, char type, out string value)
        {
            Load();
            KeyValuePair<char, string> v;
            value = null;
            if (key == null || !_values.TryGetValue(key, out v) || v.Key != type) return false;
            value = v.Value;
            return true;
        }

        public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }

        public static int GetInt(string key, int defaultValue)
        {
            string s;
            return TryGet(key, 'i', out s) ? int.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetFloat(string key, float value) { Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture)); }

        public static float GetFloat(string key, float defaultValue)
        {
            string s;
            return TryGet(key, 'f', out s) ? float.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetString(string key, string value) { Set(key, 's', value ?? ""); }

        public static string GetString(string key) { return GetString(key, ""); }

        public static string GetString(string key, string defaultValue)
        {
            string s;
            return TryGet(key, 's', out s) ? s : defaultValue;
        }

        public static void DeleteKey(string key)
        {
            Load();
            if (key != null && _values.Remove(key)) Write();
        }

        /// <summary>Every change is written at once; this only makes sure the file is there.</summary>
        public static void Save()
        {
            Load();
            Write();
        }
    }
}
