using System;
using System.Collections.Generic;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// Helpers for the UI's object trees.
    /// </summary>
    public class UI
    {
        /// <summary>
        /// The parent's children by their place under it: the child itself for GameObject or
        /// Transform, otherwise its component of that type (children without one are left out).
        /// </summary>
        public static Dictionary<int, T> GetUIChildList<T>(GameObject parent) where T : class
        {
            Dictionary<int, T> childList = new Dictionary<int, T>();
            for (int i = 0; i < parent.transform.childCount; i++)
            {
                Transform child = parent.transform.GetChild(i);
                T found = (typeof(T) == typeof(GameObject)) ? child.gameObject as T : child.GetComponent(typeof(T)) as T;
                if (found != null)
                    childList.Add(i, found);
            }
            return childList;
        }

        /// <summary>
        /// The enum value's number.
        /// </summary>
        public static int ToInt(Enum value)
        {
            return Convert.ToInt32(value);
        }
    }
}
