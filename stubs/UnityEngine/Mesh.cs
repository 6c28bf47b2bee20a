// Stand-in for Unity's Mesh: keeps its vertices, triangles, UVs and skinning data, and combines meshes on those values; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        public Mesh() { }

        public Vector3[] vertices { get; set; } = new Vector3[0];

        public int[] triangles { get; set; } = new int[0];

        public Vector2[] uv { get; set; } = new Vector2[0];

        public BoneWeight[] boneWeights { get; set; } = new BoneWeight[0];

        public Matrix4x4[] bindposes { get; set; } = new Matrix4x4[0];

        public int vertexCount { get { return vertices.Length; } }

        /// <summary>Its triangles make one submesh.</summary>
        public int subMeshCount { get { return 1; } }

        /// <summary>
        /// This mesh becomes the meshes one after another: their vertices (moved by each one's transform when useMatrices),
        /// their UVs (zero for a mesh without) and their triangles, in one submesh.
        /// </summary>
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            List<Vector3> combinedVertices = new List<Vector3>();
            List<Vector2> combinedUV = new List<Vector2>();
            List<int> combinedTriangles = new List<int>();
            foreach (CombineInstance instance in combine)
            {
                Mesh mesh = instance.mesh;
                int offset = combinedVertices.Count;
                for (int i = 0; i < mesh.vertexCount; i++)
                {
                    combinedVertices.Add(useMatrices ? instance.transform.MultiplyPoint3x4(mesh.vertices[i]) : mesh.vertices[i]);
                    combinedUV.Add(i < mesh.uv.Length ? mesh.uv[i] : Vector2.zero);
                }
                foreach (int index in mesh.triangles) combinedTriangles.Add(index + offset);
            }
            vertices = combinedVertices.ToArray();
            uv = combinedUV.ToArray();
            triangles = combinedTriangles.ToArray();
        }

        /// <summary>Nothing is drawn or culled here, so no bounds are kept.</summary>
        public void RecalculateBounds() { }
    }
}
