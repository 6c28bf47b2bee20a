// Stand-in for Unity's Material: keeps its shader, colour and texture.
namespace UnityEngine
{
    public class Material : Object
    {
        internal Material() { }

        public Material(Shader shader) { this.shader = shader; }

        public Shader shader { get; set; }

        public Color color { get; set; } = Color.white;

        public Texture mainTexture { get; set; }
    }
}
