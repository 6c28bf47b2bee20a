// Stand-in for Unity's GameObject: a named node of the scene tree that holds a Transform and other components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _activeSelf = true;
        /// <summary>True for objects of the running scene; false for prefab templates loaded from Resources.</summary>
        internal bool _inScene;
        internal bool _dontDestroyOnLoad;
        readonly Transform _transform;
        string _tag = "Untagged";

        public GameObject() : this("New Game Object", true) { }

        public GameObject(string name) : this(name, true) { }

        /// <summary>An object outside the scene when <paramref name="inScene"/> is false (a prefab template or a copy being built).</summary>
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            _transform = new Transform();
            _transform._gameObject = this;
            _components.Add(_transform);
            if (inScene) Engine.Register(this);
        }

        public Transform transform { get { return _transform; } }

        /// <summary>The object itself, as Unity gives it.</summary>
        public GameObject gameObject { get { return this; } }

        /// <summary>
        /// The setter stores any string. Unity throws an exception when the tag is not defined in
        /// the tag manager.
        /// </summary>
        public string tag { get { return _tag; } set { _tag = value; } }

        /// <summary>
        /// Any integer is kept. Unity accepts only layers 0 to 31 and logs an error for any other
        /// value.
        /// </summary>
        public int layer { get; set; }

        #region Active state
        public bool activeSelf { get { return _activeSelf; } }

        public bool activeInHierarchy { get { return _inScene && !_destroyed && chainActive; } }

        /// <summary>Active along the parent chain, whether or not the tree is in the scene.</summary>
        internal bool chainActive
        {
            get
            {
                for (Transform t = _transform; t != null; t = t._parent)
                    if (!t._gameObject._activeSelf) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            bool before = activeInHierarchy;
            _activeSelf = value;
            bool after = activeInHierarchy;
            if (before == after) return;
            if (after) Engine.Activate(this);
            else Engine.Deactivate(this);
        }
        #endregion

        #region Components
        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
            {
                Debug.LogError("AddComponent: '" + componentType + "' is not a component type that can be added.");
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                Debug.LogError("AddComponent: a GameObject has one Transform already.");
                return null;
            }
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (req.m_Type0 != null && GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
            }
            if (componentType.IsDefined(typeof(DisallowMultipleComponent), true))
            {
                foreach (Component existing in _components)
                {
                    if (!existing._destroyed && existing.GetType() == componentType)
                    {
                        Debug.LogError("Can't add component '" + componentType.Name + "' to " + name + " because it already has one.");
                        return null;
                    }
                }
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c._gameObject = this;
            _components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (_inScene && (object)mb != null)
            {
                Engine.AddBehaviour(mb);
                if (activeInHierarchy) Engine.Wake(mb);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in _components)
                if (!c._destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> result = new List<T>();
            foreach (Component c in _components)
                if (!c._destroyed && c is T) result.Add((T)(object)c);
            return result.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return FirstInTree<T>(this, includeInactive);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> result = new List<T>();
            CollectInTree(this, includeInactive, result);
            return result.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = _transform; t != null; t = t._parent)
            {
                if (!t._gameObject.chainActive) continue;
                T c = t._gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        static T FirstInTree<T>(GameObject go, bool includeInactive)
        {
            if (!includeInactive && !go.chainActive) return default(T);
            T c = go.GetComponent<T>();
            if (c != null) return c;
            foreach (Transform child in go._transform._children)
            {
                c = FirstInTree<T>(child._gameObject, includeInactive);
                if (c != null) return c;
            }
            return default(T);
        }

        static void CollectInTree<T>(GameObject go, bool includeInactive, List<T> result)
        {
            if (!includeInactive && !go.chainActive) return;
            result.AddRange(go.GetComponents<T>());
            foreach (Transform child in go._transform._children)
                CollectInTree(child._gameObject, includeInactive, result);
        }
        #endregion

        #region Messages
        public void SendMessage(string methodName)
        {
            Messages.SendMessage(this, methodName, null, false, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value)
        {
            Messages.SendMessage(this, methodName, value, true, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            Messages.SendMessage(this, methodName, value, true, options);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            Messages.SendMessage(this, methodName, null, false, options);
        }
        #endregion

        /// <summary>An active object by name, or by a path from a root ("/A/B" or "A/B").</summary>
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            if (name.IndexOf('/') < 0)
            {
                foreach (GameObject go in Engine.SceneObjects())
                    if (go.name == name && go.activeInHierarchy) return go;
                return null;
            }
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            string rest = slash < 0 ? "" : path.Substring(slash + 1);
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (go._transform._parent != null || go.name != first) continue;
                Transform found = rest.Length == 0 ? go._transform : go._transform.Find(rest);
                if (found != null && found._gameObject.activeInHierarchy) return found._gameObject;
            }
            return null;
        }
    }
}
