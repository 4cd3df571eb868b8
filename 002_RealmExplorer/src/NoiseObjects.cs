/*
 * Groups NoiseObject entries under a biome noise name and keeps those groups in a container. The
 * container's Init must run before any IsValid check. It stores each group's name hash, which
 * IsValid looks up in the builder, and initializes every object with the shared NoisesContainer
 * and seed. Lookups by name are linear scans that return the first match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TerrainEngine;
using UnityEngine;

[Serializable]
public class NoiseObjects
{
    /// <summary>
    /// Hash of NoiseName, set by NoiseObjectsContainer.Init; it stays 0 until then.
    /// </summary>
    [NonSerialized]
    [XmlIgnore]
    public int NoiseNameHasCode = 0;
    
    public String NoiseName = "Set BiomeNoise Name";
    public List<NoiseObject> Objects = new List<NoiseObject>();
    /// <summary>
    /// x is the pass threshold and y the roll range in IsValid. The default (10,100) rejects any
    /// roll above 10, and an x of 0 rejects every time.
    /// </summary>
    public Vector2 Density = new Vector2(10,100);

    public NoiseObjects() { }
    public NoiseObjects(string NoiseName)
    {
        this.NoiseName = NoiseName;
    }

    /// <summary>
    /// With duplicate names, both lookups here see only the first match, while RemoveObject removes
    /// every match.
    /// </summary>
    public bool HasGameObject(string Name)
    {
        return Objects.Find((NoiseObject obj) => obj.Name == Name) != null;
    }

    public NoiseObject GetObject(string Name)
    {
        return Objects.Find((NoiseObject obj) => obj.Name == Name);
    }

    public bool IsValid(NoiseBuilder Builder, FastRandom Random)
    {
        if (Builder.Contains(NoiseNameHasCode))
        {
            if (this.Density.x == 0 || Random.randomIntAbs((int)Density.y) > (int)Density.x)
                return false;
            return true;
        }
        return false;
    }
}

[Serializable]
public class NoiseObjectsContainer
{
    public List<NoiseObjects> NoisesObjects = new List<NoiseObjects>();

    [NonSerialized]
    public NoisesContainer Container;

    public NoiseObjects this[int id]
    {
        get { return NoisesObjects[id]; }
    }

    public int Count { get { return NoisesObjects.Count; } }

    public void Init(int Seed)
    {
        foreach (NoiseObjects Objs in NoisesObjects)
        {
            Objs.NoiseNameHasCode = Objs.NoiseName.GetHashCode();
            foreach (NoiseObject Obj in Objs.Objects)
            {
                Obj.Init(Container, Seed);
            }
        }
    }

    public NoiseObjects GetNoise(string NoiseName)
    {
        foreach (NoiseObjects Noise in NoisesObjects)
            if (Noise.NoiseName == NoiseName)
                return Noise;

        return null;
    }

    public bool HasObject(string NoiseName, string Name)
    {
        NoiseObjects Noise = GetNoise(NoiseName);
        if (Noise == null)
            return false;
        return Noise.HasGameObject(Name);
    }

    public void RemoveObject(string NoiseName, string Name)
    {
        NoiseObjects Noise = GetNoise(NoiseName);
        if (Noise == null)
            return;
        Noise.Objects.RemoveAll((NoiseObject obj) => obj.Name == Name);
    }

    /// <summary>
    /// The global roll comes first. After it passes, the method accepts if the builder contains any
    /// group's name hash, and returns false when there are no groups.
    /// </summary>
    public bool IsValid(NoiseBuilder Builder, FastRandom Random, int GlobalChance, int GlobalChanceMax)
    {
        if (GlobalChance == 0 || Random.randomIntAbs(GlobalChanceMax) > GlobalChance)
            return false;

        // GlobalChance is reused as the loop index once the roll has passed.
        for (GlobalChance = 0; GlobalChance < NoisesObjects.Count; GlobalChance++)
        {
            if (Builder.Contains(NoisesObjects[GlobalChance].NoiseNameHasCode))
                return true;
        }

        return false;
    }
}
