using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// One network handler component of each kind, on its own object kept across scenes.
    /// </summary>
    public class NetSingleton<T> where T : MonoBehaviour
    {
        private static T _instance;

        public static T instance
        {
            get
            {
                if (_instance == null)
                {
                    GameObject go = new GameObject(typeof(T).Name);
                    Object.DontDestroyOnLoad(go);
                    _instance = go.AddComponent<T>();
                }
                return _instance;
            }
        }
    }
}
