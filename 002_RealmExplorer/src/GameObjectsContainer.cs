/*
 * MonoBehaviour holding the list of placeable object descriptions and their biome noise settings,
 * with a lookup by the prefab's name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TerrainEngine;

#region Pools

// Container for objects
public class GameObjectsContainer : MonoBehaviour
{
	public List<GameObjectInfo> Objects  = new List<GameObjectInfo>();

	public BiomeObjectsContainer ObjectsNoises;

	void Awake()
	{
		if (Objects == null)
			Objects = new List<GameObjectInfo>();
	}

	/// <summary>
	/// Linear scan. An empty name or no match gives null, entries without an object are skipped,
	/// and with duplicate names the first in list order wins.
	/// </summary>
	public GameObjectInfo GetInfo(string Name)
	{
		if (Name == "")
			return null;
		foreach (GameObjectInfo Info in Objects)
			if (Info.Object != null && Info.Object.name == Name)
				return Info;
		return null;
	}
}
#endregion
