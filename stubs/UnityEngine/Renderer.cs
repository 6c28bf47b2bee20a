// Stand-in for Unity's Renderer: keeps its settings (material, sorting layer); nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        /// <summary>The renderer's material, the same one that sharedMaterial gives (no copy is made).</summary>
        public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }

        public Material sharedMaterial { get; set; }

        public string sortingLayerName { get; set; } = "Default";
    }
}
