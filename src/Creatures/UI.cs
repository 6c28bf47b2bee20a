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

        /// <summary>
        /// The text's number, 0 when it is none.
        /// </summary>
        public static int ToInt(string value)
        {
            int number;
            int.TryParse(value, out number);
            return number;
        }

        /// <summary>
        /// Destroys the parent's children.
        /// </summary>
        public static void RemoveAllChildObject(GameObject parent)
        {
            foreach (Transform child in parent.transform)
                UnityEngine.Object.Destroy(child.gameObject);
        }
    }
}
