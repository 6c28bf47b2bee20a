// Stand-in for Unity's Texture: a size with no pixels.
namespace UnityEngine
{
    public class Texture : Object
    {
        protected Texture() { }

        public virtual int width { get; set; }

        public virtual int height { get; set; }
    }
}
