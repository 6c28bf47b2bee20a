// Stand-in for Unity's Transform: every GameObject's place in the tree (parent, children) and its position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();
        internal Vector3 _localPosition = Vector3.zero;
        internal Quaternion _localRotation = Quaternion.identity;
        internal Vector3 _localScale = Vector3.one;

        internal Transform() { }

        #region Tree
        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value); }
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        /// <summary>Moves under the parent (null: to the scene root). The local position, rotation and scale are kept either way.</summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, _parent)) return;
            for (Transform t = parent; t != null; t = t._parent)
            {
                if (ReferenceEquals(t, this))
                {
                    Debug.LogError("SetParent: '" + name + "' cannot be a child of itself or of its own child.");
                    return;
                }
            }
            GameObject go = gameObject;
            bool wasActive = go.activeInHierarchy;
            // worldPositionStays is never read. In Unity, when it is true (as SetParent(parent)
            // and the parent setter pass it), the local position, rotation and scale are rewritten
            // so the world ones stay put. Here the locals stay as they are, so the world place
            // moves with the new parent.
            if (_parent != null) _parent._children.Remove(this);
            _parent = parent;
            if (parent != null) parent._children.Add(this);
            bool isActive = go.activeInHierarchy;
            if (wasActive == isActive) return;
            if (isActive) Engine.Activate(go);
            else Engine.Deactivate(go);
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t._parent != null) t = t._parent;
                return t;
            }
        }

        public int childCount { get { return _children.Count; } }

        public Transform GetChild(int index) { return _children[index]; }

        /// <summary>A direct child by name, or a descendant by a path of names ("a/b").</summary>
        public Transform Find(string n)
        {
            if (n == null) return null;
            return FindPath(this, n.Split('/'), 0);
        }

        public Transform FindChild(string n) { return Find(n); }

        static Transform FindPath(Transform t, string[] parts, int index)
        {
            if (index == parts.Length) return t;
            foreach (Transform child in t._children)
            {
                if (child.gameObject.name != parts[index]) continue;
                Transform found = FindPath(child, parts, index + 1);
                if (found != null) return found;
            }
            return null;
        }

        public IEnumerator GetEnumerator()
        {
            return _children.ToArray().GetEnumerator();
        }

        public int GetSiblingIndex()
        {
            if (_parent != null) return _parent._children.IndexOf(this);
            int index = 0;
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (go.transform._parent != null) continue;
                if (ReferenceEquals(go, gameObject)) return index;
                index++;
            }
            return 0;
        }
        #endregion

        #region Position, rotation, scale
        public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }

        public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; } }

        public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }

        /// <summary>The parent's position, plus the parent's rotation of the parent's lossy scale times the local position.</summary>
        public Vector3 position
        {
            get
            {
                if (_parent == null) return _localPosition;
                return _parent.position + _parent.rotation * Vector3.Scale(_parent.lossyScale, _localPosition);
            }
            set
            {
                if (_parent == null)
                {
                    _localPosition = value;
                    return;
                }
                Vector3 local = Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
                Vector3 s = _parent.lossyScale;
                _localPosition = new Vector3(Divide(local.x, s.x), Divide(local.y, s.y), Divide(local.z, s.z));
            }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
            set { _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Vector3 lossyScale
        {
            // This is a per-axis product of local scales. Under a rotated ancestor with
            // non-uniform scale, it and the position built on it above can differ from Unity,
            // which takes both from the full matrix.
            get { return _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale); }
        }

        /// <summary>Local space to world space: the parent's matrix times this one's position, rotation and scale.</summary>
        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                Matrix4x4 local = Matrix4x4.TRS(_localPosition, _localRotation, _localScale);
                return _parent == null ? local : _parent.localToWorldMatrix * local;
            }
        }

        /// <summary>World space to local space: the inverse of localToWorldMatrix.</summary>
        public Matrix4x4 worldToLocalMatrix
        {
            get
            {
                Vector3 s = _localScale;
                Matrix4x4 local = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Divide(1f, s.x), Divide(1f, s.y), Divide(1f, s.z)))
                    * Matrix4x4.TRS(Vector3.zero, Quaternion.Inverse(_localRotation), Vector3.one)
                    * Matrix4x4.TRS(-_localPosition, Quaternion.identity, Vector3.one);
                return _parent == null ? local : local * _parent.worldToLocalMatrix;
            }
        }

        static float Divide(float a, float b) { return b == 0f ? 0f : a / b; }
        #endregion
    }
}
