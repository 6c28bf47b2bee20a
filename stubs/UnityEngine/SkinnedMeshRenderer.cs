// Stand-in for Unity's SkinnedMeshRenderer: keeps its mesh and bones; nothing is drawn or skinned.
namespace UnityEngine
{
    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }

        public Transform[] bones { get; set; } = new Transform[0];
    }
}
