// Stand-in for Unity's Renderer: keeps its settings (material, sorting layer); nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material material { get; set; }

        public Material sharedMaterial { get; set; }

        public string sortingLayerName { get; set; } = "Default";
    }
}
