// Stand-in for Unity's SpriteRenderer: keeps its colour.
namespace UnityEngine
{
    public sealed class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = Color.white;
    }
}
