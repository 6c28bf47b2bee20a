// Stand-in for Unity's RaycastHit: what a raycast hit (never filled here, as nothing is hit).
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point { get; set; }

        public Vector3 normal { get; set; }

        public float distance { get; set; }

        public Collider collider { get; internal set; }

        public Transform transform { get { return (object)collider == null ? null : collider.transform; } }
    }
}
