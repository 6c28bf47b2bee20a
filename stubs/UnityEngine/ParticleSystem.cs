// Stand-in for Unity's ParticleSystem: an effect's component; no particles.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
    }
}
