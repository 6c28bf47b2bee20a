// Stand-in for Unity's UnityEngine.Object: the base of every engine object and asset, with Unity's "destroyed is null" equality, Destroy, Instantiate and FindObjectsOfType.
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

        #region Unity's "fake null"
        internal static bool IsNull(Object o) { return (object)o == null || o._destroyed; }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x), yNull = IsNull(y);
            if (xNull || yNull) return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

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
        /// <summary>Destroys at the end of the current frame.</summary>
        public static void Destroy(Object obj)
        {
            if ((object)obj == null) return;
            Engine.ScheduleDestroy(obj);
        }

        /// <summary>Marks the root of the object's tree as kept across scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if ((object)go == null) return;
            go.transform.root.gameObject._dontDestroyOnLoad = true;
        }
        #endregion

        #region Instantiate
        public static Object Instantiate(Object original)
        {
            return Cloner.Clone(original);
        }
        #endregion

        #region Find
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            Object[] found = Find(typeof(T));
            T[] result = new T[found.Length];
            for (int i = 0; i < found.Length; i++) result[i] = (T)found[i];
            return result;
        }

        /// <summary>The live components of a type on active GameObjects of the scene, in creation order.</summary>
        static Object[] Find(Type type)
        {
            List<Object> result = new List<Object>();
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go._components)
                    if (!c._destroyed && type.IsInstanceOfType(c)) result.Add(c);
            }
            return result.ToArray();
        }
        #endregion
    }
}
