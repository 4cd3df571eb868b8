// Stand-in for the Unity engine's UnityEngine assembly, written for this project: mesh geometry as read by
// detail mesh extraction (which the server never runs).
namespace UnityEngine
{
    public class Mesh : Object
    {
        private int[][] triangles = new int[0][];

        public Vector3[] vertices { get; set; }
        public Vector4[] tangents { get; set; }
        public Vector3[] normals { get; set; }
        public Vector2[] uv { get; set; }

        /// <summary>
        /// Number of sub-meshes, each with its own triangle list.
        /// </summary>
        public int subMeshCount
        {
            get { return this.triangles.Length; }
        }

        /// <summary>
        /// The vertex indices of the triangles of the given sub-mesh.
        /// </summary>
        public int[] GetTriangles(int submesh)
        {
            return this.triangles[submesh];
        }
    }
}
