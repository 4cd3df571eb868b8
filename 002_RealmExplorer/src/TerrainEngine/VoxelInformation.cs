/*
 * Describes one kind of voxel by its name and VoxelTypes value; Type and FluidMaterial are
 * excluded from XML serialization.
 */
using System;

using UnityEngine;

namespace TerrainEngine
{
	[Serializable]
	public class VoxelInformation {
		public string Name;

		public VoxelTypes VoxelType;

		[NonSerialized]
		[System.Xml.Serialization.XmlIgnore]
		public int Type;

		[System.Xml.Serialization.XmlIgnore]
		public Material FluidMaterial;
	}
}
