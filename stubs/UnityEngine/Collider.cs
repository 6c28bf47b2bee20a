// Stand-in for Unity's Collider: keeps whether it is enabled; there is no physics.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }
}
