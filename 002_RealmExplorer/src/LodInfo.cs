/*
 * Serializable settings for one level of detail: the source and generated objects, the LOD type,
 * billboard and procedural-texture switches, the range it applies in, and the plane texture,
 * materials and resolution used for it.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using TerrainEngine;

#region Pools

// Lod information
[Serializable]
public class LodInfo
{
	public GameObject GeneratedObject = null;
	public GameObject LodObject       = null;

	public LodTypes Type              = LodTypes.None;
	public bool     Billboard         = false;
	public bool     ProceduralTexture = false;

	public float    ActiveRange       = 100.0f;
	public Texture2D PlaneTexture         = null;
	public Material  PlaneMaterial        = null;
	public int       Resolution           = 512;
	public Material  ProceduralMaterial   = null;
}

#endregion
