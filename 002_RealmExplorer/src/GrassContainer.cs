/*
 * MonoBehaviour holding grass descriptions and their biome noise settings; the list starts null
 * and Awake creates it if nothing assigned one.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using TerrainEngine;

#region Pools

// Container for grass
public class GrassContainer : MonoBehaviour
{
    public List<GrassInfo> Grass = null;
    public BiomeObjectsContainer GrassNoises;

    void Awake()
    {
        if (Grass == null)
            Grass = new List<GrassInfo>();
    }

    /// <summary>
    /// Matches on the texture name and returns the first hit. There is no empty-name check, so an
    /// empty name can match an unnamed texture.
    /// </summary>
    public GrassInfo GetInfo(string Name)
    {
        foreach (GrassInfo Info in Grass)
            if (Info.Texture != null && Info.Texture.name == Name)
                return Info;
        return null;
    }
}
#endregion
