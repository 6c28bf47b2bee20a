// Stand-in for NGUI's Localization: reads the tab-separated "Localization" text resource (KEY, then one column per language) and looks keys up in the current language.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Localization
{
    static readonly object _lock = new object();

    static bool _loaded;
    static bool _warnedMissing;
    static string[] _languages = new string[0];
    static readonly Dictionary<string, string[]> _texts = new Dictionary<string, string[]>();
    static int _languageIndex = -1;

    /// <summary>
    /// The current language: the first language column of the file until set. Setting a name that is not a column of
    /// the header (compared exactly) leaves it unchanged; a change sends OnLocalize to the active objects, as NGUI does
    /// through its UI roots. Null while no Localization resource can be found.
    /// </summary>
    public static string language
    {
        get
        {
            lock (_lock)
            {
                Load();
                return _languageIndex >= 0 ? _languages[_languageIndex] : null;
            }
        }
        set
        {
            bool changed = false;
            lock (_lock)
            {
                Load();
                int index = value == null ? -1 : Array.IndexOf(_languages, value);
                if (index < 0)
                {
                    if (_loaded) Debug.LogWarning("Localization: no language column named '" + value + "'; the language stays " + language);
                }
                else if (index != _languageIndex)
                {
                    _languageIndex = index;
                    changed = true;
                }
            }
            if (changed) Broadcast("OnLocalize");
        }
    }

    /// <summary>The text of the key in the current language; the key itself when the key, or its text in this language, is missing.</summary>
    public static string Get(string key)
    {
        if (key == null) return null;
        lock (_lock)
        {
            Load();
            string[] texts;
            if (_languageIndex >= 0 && _texts.TryGetValue(key, out texts) && _languageIndex < texts.Length && texts[_languageIndex] != null)
                return texts[_languageIndex];
            return key;
        }
    }

    /// <summary>
    /// Reads the resource the first time it is found (later calls try again while it is missing). The first non-blank
    /// line is the header: its first cell names the key column, the others the languages. Each later non-blank line is a
    /// key and its texts; a row with fewer cells than the header leaves those languages missing, and so does an empty
    /// cell. "\n" written in a cell (a backslash and n) becomes a line break, as NGUI's reader does. A repeated key keeps
    /// its last row.
    /// </summary>
    static void Load()
    {
        if (_loaded) return;
        TextAsset asset = Resources.Load("Localization", typeof(TextAsset)) as TextAsset;
        if (asset == null)
        {
            if (!_warnedMissing) Debug.LogWarning("Localization: no Localization resource under " + Resources.root);
            _warnedMissing = true;
            return;
        }
        _loaded = true;
        string[] lines = asset.text.TrimStart('\uFEFF').Split('\n');
        bool header = true;
        foreach (string raw in lines)
        {
            string line = raw.TrimEnd('\r');
            if (line.Trim().Length == 0) continue;
            string[] cells = line.Split('\t');
            if (header)
            {
                header = false;
                _languages = new string[cells.Length - 1];
                for (int i = 1; i < cells.Length; i++) _languages[i - 1] = cells[i].Trim();
                continue;
            }
            string key = cells[0].Trim();
            if (key.Length == 0) continue;
            string[] texts = new string[_languages.Length];
            for (int i = 1; i < cells.Length && i <= texts.Length; i++)
                texts[i - 1] = cells[i].Length == 0 ? null : cells[i].Replace("\\n", "\n");
            _texts[key] = texts;
        }
        _languageIndex = _languages.Length > 0 ? 0 : -1;
    }

    static void Broadcast(string message)
    {
        foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
            if (go) go.SendMessage(message, SendMessageOptions.DontRequireReceiver);
    }
}
