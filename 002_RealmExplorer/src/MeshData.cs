using UnityEngine;

/// <summary>
/// Mesh arrays copied out of a detail's mesh (client rendering only).
/// </summary>
public class MeshData
{
    public int[][] Indices;
    public Vector3[] Vertices;
    public Vector4[] Tangents;
    public Vector3[] Normals;
    public Vector2[] Uvs;
    public Material[] Materials;
    public int VerticesCount;
}
