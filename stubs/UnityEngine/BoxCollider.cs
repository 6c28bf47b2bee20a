// Stand-in for Unity's BoxCollider: a component with no settings; there is no physics.
namespace UnityEngine
{
    public sealed class BoxCollider : Component
    {
    }
}
