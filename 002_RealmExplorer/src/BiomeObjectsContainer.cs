/*
 * Unity component that holds placement-object and noise containers; Init gives the object
 * container this noise container when one is set.
 */
using UnityEngine;
using System.Xml.Serialization;

public class BiomeObjectsContainer : MonoBehaviour
{
    public NoiseObjectsContainer Objects = new NoiseObjectsContainer();
    public TerrainEngine.NoisesContainer Container = new TerrainEngine.NoisesContainer();

    public void Init()
    {
        if (Container != null)
            Objects.Container = Container;
    }
}
