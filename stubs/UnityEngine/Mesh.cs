// Stand-in for Unity's Mesh: keeps its vertices and triangles; nothing is drawn.
namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        public Mesh() { }

        public Vector3[] vertices { get; set; } = new Vector3[0];

        public int[] triangles { get; set; } = new int[0];
    }
}
