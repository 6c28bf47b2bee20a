// Stand-in for Unity's RenderTexture: a size with no pixels, which a camera may draw into instead of the screen.
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }
    }
}
