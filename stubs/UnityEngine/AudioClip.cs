// Stand-in for Unity's AudioClip: a named sound with no samples.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        internal AudioClip() { }
    }
}
