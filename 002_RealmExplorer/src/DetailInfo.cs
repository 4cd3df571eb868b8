/*
 * Describes a detail mesh placed on the terrain and converts its Unity mesh into MeshData arrays
 * for later use. ExtractMesh must run before Data, Relations, MaterialId or TotalHeight are read,
 * and it also prepares RandomScale. The scale methods then sample RandomScale with a seed built
 * from the voxel coordinates. DetailsContainer holds the list of these descriptions and finds one
 * by its mesh object's name.
 */
using System;
using UnityEngine;
using System.Xml.Serialization;
using System.Collections.Generic;
using LibNoise;
#region Detail containers

[Serializable]
public class DetailInfo : IObjectBaseInformations
{

    [XmlIgnore]
    public MeshFilter Object;


    [XmlIgnore]
    public MeshData Data;
    [HideInInspector]
    [XmlIgnore]
    public int[] MaterialId;
    [NonSerialized]
    [XmlIgnore]
    public int RelationId = 0;
    [XmlIgnore]
    public HashSet<int> Relations;
    public Vector3 RotationOffset;
    [HideInInspector]
    [XmlIgnore]
    public float TotalHeight = 0;
    public RandomInfo RandomScale = new RandomInfo();

    public int GetObjectId()
    {
        if (RelationId != 0)
            return RelationId;
        return ObjectId;
    }


    public void ExtractMesh()
    {
        RandomScale.Init();
        // Relations is seeded with this detail's own ObjectId even when Object is null and the
        // method returns early below.
        Relations = new HashSet<int>() { ObjectId };
        if (Object == null)
            return;
        Data = new MeshData();
        var E = Object.sharedMesh;
        if (E == null)
        {
            Debug.LogError("Invalid Detail Mesh :" + Object);
            return;
        }
        // One triangle array per submesh, filled in submesh order by the loop below.
        Data.Indices = new int[E.subMeshCount][];

        Data.Vertices = E.vertices;
        Data.Tangents = E.tangents;
        Data.Normals = E.normals;
        Data.Uvs = E.uv;


        for (int i = 0; i < E.subMeshCount; i++)
            Data.Indices[i] = E.GetTriangles(i);

        Data.Materials = Object.renderer.sharedMaterials;

        Data.VerticesCount = Data.Vertices.Length;
        // MaterialId gets one slot per shared material, all left at 0 here.
        MaterialId = new int[Data.Materials.Length];

        RandomScale.UseXOnly = true; 
        // A zero x minimum is replaced by 1; the other components of Min are left as they are.
        if (RandomScale.Min.x == 0)
            RandomScale.Min.x = 1;
      

        // Rotation is baked into the vertex positions before the height scan, so TotalHeight
        // measures the rotated mesh.
        if (RotationOffset != Vector3.zero)
        {
            Quaternion Q = Quaternion.Euler(RotationOffset);
            for (int i = 0; i < Data.VerticesCount; i++)
                Data.Vertices[i] = Q * Data.Vertices[i];
        }
        // TotalHeight becomes the highest vertex y, but the scan starts from its current value (0
        // by default), so a mesh lying wholly below y=0 yields 0.
        for (int i = 0; i < Data.VerticesCount; i++)
            if (Data.Vertices[i].y > TotalHeight)
                TotalHeight = Data.Vertices[i].y;
    }
    public override GameObject GetObject(int x, int y, int z)
    {
        if (Object != null)
            return Object.gameObject;
        return null;
    }
    public override Vector3 GetScale(ref SFastRandom FRandom, int x, int y, int z)
    {
        // Reseeding the shared FRandom with x^y^z makes the scale repeatable per cell, but
        // permuted coordinates share a seed: (1,2,3) and (3,2,1) both give 0.
        FRandom.InitSeed(x ^ y ^ z);
        return RandomScale.Random(ref FRandom);
    }
    public override float GetScaleF(ref SFastRandom FRandom, int x, int y, int z)
    {
        FRandom.InitSeed(x ^ y ^ z);
        return RandomScale.RandomF(ref FRandom);
    }
    public override float GetScaleF(float Random)
    {
        return RandomScale.RandomF(Random);
    }

    public override string GetName()
    {
        if (Object != null)
            return Object.name;
        return "";
    }
}
public class DetailsContainer : MonoBehaviour
{
    public List<DetailInfo> Details = new List<DetailInfo>();
    public BiomeObjectsContainer DetailsNoises;
    void Awake()
    {
        if (Details == null)
            Details = new List<DetailInfo>();
    }
    /// <summary>
    /// Returns the first detail whose mesh object has this name; details without an Object are
    /// skipped, and no match gives null.
    /// </summary>
    public DetailInfo GetInfo(string Name)
    {
        foreach (var it in Details)
            if (it.Object != null)
                if (it.Object.name == Name)
                    return it;
        return null;
    }
}
#endregion
