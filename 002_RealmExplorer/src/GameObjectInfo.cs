/*
 * Describes one placeable object: the prefab, an optional LOD replacement, random orientation and
 * scale settings, and switches for ground alignment, collider generation and pooling. Fields
 * marked XmlIgnore stay out of XML serialization. Lookups by coordinate ignore the coordinates and
 * share one rule for which object is returned.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TerrainEngine;

#region Pools

[Serializable]
public class GameObjectInfo : IObjectBaseInformations
{
    [XmlIgnore]
    public GameObject   Object = null;
    [XmlIgnore]
    public GameObject   LodObject = null;

    public int      YOffset = 0;
    public RandomInfo RandomOrientation = new RandomInfo();
    public RandomInfo RandomScale = new RandomInfo();
    public bool     AutoAlignToGround = true;
    public bool     AutoGenerateCollider = false;
    public bool     UsePooling = true;
    [XmlIgnore]
    public bool     UseFading = true;
    [XmlIgnore]
    public float    LodDistance = 100.0f;
    [XmlIgnore]
    public bool     UseLod = false;
    [XmlIgnore]
    public List<LodInfo> Lods = new List<LodInfo>();
    [XmlIgnore]
    public Material[][] Materials = null;

    [XmlIgnore]
    [HideInInspector]
    public float MaxDrawDistance = 0;

    /// <summary>
    /// Prefers the LOD object whenever one is assigned and falls back to the main object, which may
    /// itself be null.
    /// </summary>
    public GameObject GetObject()
    {
        if (LodObject != null)
            return LodObject;
        return Object;
    }

    public override Vector3 GetOrientation(int x, int y, int z)
    {
        return base.GetOrientation(x, y, z);
    }

    public override GameObject GetObject(int x, int y, int z)
    {
        return GetObject();
    }

    /// <summary>
    /// The name comes from the main object only; with none assigned it is an empty string, never
    /// null.
    /// </summary>
    public override string GetName()
    {
        if (Object != null)
            return Object.name;
        return "";
    }
}
#endregion
