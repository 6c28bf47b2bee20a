using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// One component of its kind in the scene, as GSingleton is for plain classes: instance finds
    /// it, or makes it on an object of its own name. It goes with its scene, and the next use makes
    /// another.
    /// </summary>
    public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T _instance;

        public static T instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<T>();
                    if (_instance == null)
                        _instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
                return _instance;
            }
        }
    }
}
