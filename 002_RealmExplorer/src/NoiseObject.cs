/*
 * Describes one placeable object for a biome and decides, per voxel or per column, whether it may
 * be placed there. Init must run before either check: it caches a hash of RequiredNoise and builds
 * the optional noise module, either a Perlin seeded by the object's id or a preset taken from the
 * noise container. The voxel overload of IsValid filters by ground or voxel type, height and depth
 * bands, side, required noise, a random roll and the module's noise range. The column overload
 * widens the height and depth bands by clamped noise and returns GroundType, or 0 on rejection.
 */
using LibNoise.Modifiers;
using System;
using System.Xml.Serialization;
using TerrainEngine;
using UnityEngine;

[Serializable]
public class NoiseObject
{
    public String Name = "";
    public String RequiredNoise = "";

    /// <summary>
    /// Filled by Init from RequiredNoise; 0 means no required-noise test in the voxel IsValid.
    /// </summary>
    private int RequiredNoiseHashcode = 0;

    public int GroundType = 0;
    public VoxelTypes VoxelType;
    /// <summary>
    /// When a Min and Max pair is equal, both IsValid overloads skip that test, so equal bounds
    /// accept any height or depth.
    /// </summary>
    public int MaxHeight = 9999;
    public int MinHeight = 0;
    public int MaxDepth = 9999;
    public int MinDepth = 0;
    public bool AddHeightNoise = false;
    public bool AddDepthNoise = false;
    /// <summary>
    /// The voxel IsValid passes when randomIntAbs(MaxChance) is at most Chance; a MaxChance or
    /// Chance of 0 rejects before any roll.
    /// </summary>
    public int Chance = 100;
    public int MaxChance = 100;
    public String NoisePreset = "";
    public float MinNoise = 0f;
    public float MaxNoise = 0f;

    public bool AutomaticNoiseCreation = false;

    [NonSerialized]
    public IObjectBaseInformations Object;
    [NonSerialized]
    private LibNoise.IModule Module;

    public NoiseObject() { }
    public NoiseObject(string Name)
    {
        this.Name = Name;
    }

    public void Init(NoisesContainer Container, int Seed)
    {
        if (RequiredNoise.Length > 0)
            RequiredNoiseHashcode = RequiredNoise.GetHashCode();
        else
            RequiredNoiseHashcode = 0;

        if (Container != null)
        {
            // Automatic creation takes precedence over NoisePreset and needs Object, because the
            // Perlin seed is the object's ObjectId, not the world seed.
            if (AutomaticNoiseCreation && Object != null)
            {
                LibNoise.Perlin P = new LibNoise.Perlin();
                P.Seed = Object.ObjectId;
                // The Y factor of 0 flattens the Y input, so this noise varies only over X and Z,
                // at 0.05 of the world scale.
                Module = new LibNoise.Modifiers.ScaleInput(P, 0.05, 0, 0.05);
                return;
            }

            if (NoisePreset != null && NoisePreset.Length > 0)
            {
                TerrainEngine.NoisePreset NP = Container.GetPreset(NoisePreset);
                
                // An unknown preset name leaves Module as it was, so the noise range test may not
                // apply.
                if (NP != null)
                    Module = NP.GetModule(Container, Seed);
            }
        }
    }

    public bool IsValid(NoiseBuilder Builder, int Height, int Depth, int x, int y, int z, int Type, FastRandom FRandom, VoxelTypes VType, HeightSides Side, ref float NoiseValue)
    {
        if (MaxChance == 0)
            return false;
        else if (Object == null || Object.Chance == 0)
            return false;
        else if (GroundType != 0)
        {
            // A nonzero GroundType is compared with Type and replaces the voxel type test;
            // VoxelType is compared only when GroundType is 0.
            if (GroundType != Type)
                return false;
        }
        else if (VoxelType != VType)
            return false;

        if (MinHeight != MaxHeight)
        {
            if (Height < MinHeight || Height > MaxHeight)
                return false;
        }

        if (MinDepth != MaxDepth)
        {
            if (Depth < MinDepth || Depth > MaxDepth)
                return false;
        }

        if (Side != Object.HeightSide)
            return false;

        if (RequiredNoiseHashcode != 0 && !Builder.Contains(RequiredNoiseHashcode))
            return false;

        // Example: Chance 30 and MaxChance 100 reject any roll above 30.
        if (Chance == 0 || FRandom.randomIntAbs(this.MaxChance) > this.Chance)
            return false;

        if (Module != null)
        {
            // NoiseValue is written back to the caller before the range test, so it is set even
            // when the object is rejected.
            NoiseValue = (float)Module.GetValue((double)x, (double)y, (double)z, null);

            if (NoiseValue < MinNoise || NoiseValue > MaxNoise)
                return false;
        }

        return true;
    }

    /// <summary>
    /// Column check: returns GroundType when the column passes, otherwise 0.
    /// </summary>
    public int IsValid(int WorldX, int WorldZ, int Height, int Depth)
    {
        double NoiseValue = 0;
        if (MinHeight != MaxHeight)
        {
            // Noise widens the band only inside a window around it. Example: MinHeight 10,
            // MaxHeight 20, MinNoise 0, MaxNoise 3 and sampled noise 2 accept heights up to 22.
            // Height 9 falls outside the window, so the noise resets to 0 and the height is
            // rejected.
            if (AddHeightNoise && MinHeight - MinNoise < Height && MaxHeight + MaxNoise > Height)
            {
                if (Module != null)
                {
                    NoiseValue = Module.GetValue(WorldX, 0, WorldZ, null);

                    if (NoiseValue < MinNoise)
                        NoiseValue = MinNoise;
                    else if (NoiseValue > MaxNoise)
                        NoiseValue = MaxNoise;
                }
            }
            else
                NoiseValue = 0;

            if (Height < MinHeight - NoiseValue || Height > MaxHeight + NoiseValue)
                return 0;
        }

        if (MinDepth != MaxDepth)
        {
            if (AddDepthNoise && MinDepth - MinNoise < Depth && MaxDepth + MaxNoise > Depth)
            {
                // Height noise is reused for depth when it is nonzero; otherwise the same point is
                // sampled again and clamped the same way.
                if (NoiseValue == 0 && Module != null)
                {
                    NoiseValue = Module.GetValue(WorldX, 0, WorldZ, null);

                    if (NoiseValue < MinNoise)
                        NoiseValue = MinNoise;
                    else if (NoiseValue > MaxNoise)
                        NoiseValue = MaxNoise;
                }
            }
            else
                NoiseValue = 0;

            // The else branch above resets NoiseValue to 0 even when the height step computed it,
            // so depth outside its window uses the plain band.
            if (Depth < MinDepth - NoiseValue || Depth > MaxDepth + NoiseValue)
                return 0;
        }

        return GroundType;
    }

    /// <summary>
    /// Copies the placement settings but not Name, Object, AddHeightNoise, AddDepthNoise or the
    /// module. The hash and the module are derived only in Init, so Init has to run again after a
    /// copy.
    /// </summary>
    public void CopyFrom(NoiseObject Other)
    {
        GroundType = Other.GroundType;
        VoxelType = Other.VoxelType;

        MaxHeight = Other.MaxHeight;
        MinHeight = Other.MinHeight;

        MaxDepth = Other.MaxDepth;
        MinDepth = Other.MinDepth;

        Chance = Other.Chance;
        MaxChance = Other.MaxChance;

        RequiredNoise = Other.RequiredNoise;

        NoisePreset = Other.NoisePreset;

        MinNoise = Other.MinNoise;
        MaxNoise = Other.MaxNoise;

        AutomaticNoiseCreation = Other.AutomaticNoiseCreation;
    }
}
