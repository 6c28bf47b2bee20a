// Stand-in for Unity's Component: a part attached to a GameObject, forwarding the GameObject's lookups.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject _gameObject;

        public GameObject gameObject { get { return _gameObject; } }

        public Transform transform { get { return (object)_gameObject == null ? null : _gameObject.transform; } }

        public override string name
        {
            get { return (object)_gameObject == null ? base.name : _gameObject.name; }
            set { if ((object)_gameObject == null) base.name = value; else _gameObject.name = value; }
        }

        /// <summary>The object's Renderer (Unity 4's shortcut).</summary>
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }

        public Component GetComponent(Type type) { return _gameObject.GetComponent(type); }

        public T[] GetComponentsInChildren<T>() { return _gameObject.GetComponentsInChildren<T>(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive) { return _gameObject.GetComponentsInChildren<T>(includeInactive); }

        public T GetComponentInParent<T>() { return _gameObject.GetComponentInParent<T>(); }
    }
}
