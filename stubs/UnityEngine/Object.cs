// Stand-in for Unity's UnityEngine.Object: the base of every engine object and asset, with Unity's "destroyed is null" equality, Destroy, Instantiate and FindObjectOfType.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string _name;

        /// <summary>Set once the object is really destroyed; from then on it compares equal to null.</summary>
        internal bool _destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        /// <summary>Kept as set; there is no editor to hide the object from.</summary>
        public HideFlags hideFlags { get; set; }

        public override string ToString() { return name; }

        #region Unity's "fake null"
        internal static bool IsNull(Object o) { return (object)o == null || o._destroyed; }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x), yNull = IsNull(y);
            if (xNull || yNull) return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        public static implicit operator bool(Object exists) { return !IsNull(exists); }

        /// <summary>Equal to itself, and a destroyed object equals null; hashing stays by reference.</summary>
        public override bool Equals(object other)
        {
            if (ReferenceEquals(this, other)) return true;
            if (other == null) return _destroyed;
            return false;
        }

        public override int GetHashCode() { return base.GetHashCode(); }
        #endregion

        #region Destroy
        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        /// <summary>Destroys at the end of the current frame, or once <paramref name="t"/> seconds of game time have passed.</summary>
        public static void Destroy(Object obj, float t)
        {
            if ((object)obj == null) return;
            Engine.ScheduleDestroy(obj, t);
        }

        /// <summary>Marks the root of the object's tree as kept across scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if ((object)go == null && target is Component) go = ((Component)target).gameObject;
            if ((object)go == null) return;
            go.transform.root.gameObject._dontDestroyOnLoad = true;
        }
        #endregion

        #region Instantiate
        public static Object Instantiate(Object original)
        {
            return Cloner.Clone(original, null, false, Vector3.zero, Quaternion.identity);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original, null, false, Vector3.zero, Quaternion.identity);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Cloner.Clone(original, parent, false, Vector3.zero, Quaternion.identity);
        }

        /// <summary>A shallow copy, for assets (materials, text, ...) that are not part of a GameObject tree.</summary>
        internal Object ShallowCopy()
        {
            Object copy = (Object)MemberwiseClone();
            copy._destroyed = false;
            return copy;
        }
        #endregion

        #region Find
        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object FindObjectOfType(Type type)
        {
            Object[] found = Find(type, true);
            return found.Length > 0 ? found[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            Object[] found = Find(typeof(T), false);
            T[] result = new T[found.Length];
            for (int i = 0; i < found.Length; i++) result[i] = (T)found[i];
            return result;
        }

        /// <summary>The live objects of a type on active GameObjects of the scene, in creation order.</summary>
        static Object[] Find(Type type, bool firstOnly)
        {
            List<Object> result = new List<Object>();
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsAssignableFrom(typeof(GameObject)))
                {
                    result.Add(go);
                }
                else
                {
                    foreach (Component c in go._components)
                    {
                        if (!c._destroyed && type.IsInstanceOfType(c)) result.Add(c);
                        if (firstOnly && result.Count > 0) break;
                    }
                }
                if (firstOnly && result.Count > 0) break;
            }
            return result.ToArray();
        }
        #endregion
    }
}
