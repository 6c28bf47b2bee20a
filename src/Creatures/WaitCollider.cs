using System.Collections.Generic;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// A full-screen collider that blocks touches while any of its keys is open.
    /// </summary>
    public class WaitCollider : MonoBehaviour
    {
        private static HashSet<string> _openKeys = new HashSet<string>();
        private static WaitCollider _instance;

        public static bool isOpen { get { return _openKeys.Count > 0; } }

        public static void Open(string key)
        {
            _openKeys.Add(key);
            Refresh();
        }

        public static void Close(string key)
        {
            _openKeys.Remove(key);
            Refresh();
        }

        /// <summary>
        /// A number key is the same key as its text.
        /// </summary>
        public static void Open(int key)
        {
            Open(key.ToString());
        }

        public static void Close(int key)
        {
            Close(key.ToString());
        }

        static void Refresh()
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("WaitCollider");
                DontDestroyOnLoad(go);
                go.AddComponent<BoxCollider>();
                _instance = go.AddComponent<WaitCollider>();
            }
            _instance.gameObject.SetActive(isOpen);
        }
    }
}
