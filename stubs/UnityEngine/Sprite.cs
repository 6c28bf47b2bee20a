// Stand-in for Unity's Sprite: a named image with no pixels.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        internal Sprite() { }

        public Texture2D texture { get; internal set; }

        public Rect rect { get; internal set; }
    }
}
