// Stand-in for Unity's BoxCollider: a collider with no shape; there is no physics.
namespace UnityEngine
{
    public sealed class BoxCollider : Collider
    {
    }
}
