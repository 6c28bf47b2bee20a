/*
 * Lets code without its own MonoBehaviour start and stop coroutines through one shared host
 * component. The instance getter reuses a StaticCoroutine already in the scene or creates a new
 * GameObject carrying one, and the cached reference is cleared on destroy or quit so the next call
 * looks it up again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Creatures
{
    public class StaticCoroutine : MonoBehaviour
    {
        static StaticCoroutine _instance = null;
        static StaticCoroutine instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType(typeof(StaticCoroutine)) as StaticCoroutine;

                    if (_instance == null)
                    {
                        _instance = new GameObject("StaticCoroutine").AddComponent<StaticCoroutine>();

                        _instance.transform.hideFlags = HideFlags.HideInHierarchy;
                    }
                }

                return _instance;
            }
        }

        public static Coroutine DoCoroutine(IEnumerator coroutine)
        {
            return instance.StartCoroutine(coroutine);
        }

        public static void DoStopAllCoroutines()
        {
            instance.StopAllCoroutines();
        }

        public static void DoStopCoroutine(Coroutine co)
        {
            instance.StopCoroutine(co);
        }

        /// <summary>
        /// Clearing here keeps the getter from handing out a destroyed component.
        /// </summary>
        void OnDestroy()
        {
            _instance = null;
        } 

        void OnApplicationQuit()
        {
            _instance = null;
        }
    }
}
