// Stand-in for Unity's BoxCollider: keeps its size and centre; there is no physics.
namespace UnityEngine
{
    public sealed class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;

        public Vector3 center { get; set; }
    }
}
