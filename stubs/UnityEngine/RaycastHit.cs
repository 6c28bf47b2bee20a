// Stand-in for Unity's RaycastHit: what a raycast hit (never filled here, as nothing is hit).
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point { get; set; }
    }
}
