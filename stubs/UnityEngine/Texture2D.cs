// Stand-in for Unity's Texture2D: a size with no pixels.
namespace UnityEngine
{
    public sealed class Texture2D : Texture
    {
        internal Texture2D() { }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }
}
