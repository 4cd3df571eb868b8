/*
 * Carves caves out of terrain that a parent generator has already filled. For each column it tries
 * CaveYCount stacked layers. Ridged noise decides whether a layer exists there, simplex noise
 * gives its floor and ceiling heights above world ground level, and solid voxels between them are
 * emptied. Each carved column is then tagged in its biome builder with the CaveEntry or Cave hash.
 * Init must run first, because it builds the noise module and the tag hashes.
 */
using LibNoise;
using System;
using System.Linq;
using System.Xml.Serialization;
using UnityEngine;

namespace TerrainEngine
{
    [Serializable]
    public class CavesGenerator : IWorldGenerator
    {
        public float MinRidgetNoise = 0.5f;

        public float RidgedFrequency = 0.01f;

        public float GroundVariationPower = 3f;

        public float GroundOffset = -1f;

        public float HeightMinSize = 5f;

        public float HeightVariationPower = 6f;

        public float CaveEntryMinSize = 0.4f;

        public float CaveEntryFrequency = 0.05f;

        public int CaveYCount = 2;

        public float CaveHeightOffset = 4f;

        [XmlIgnore]
        public RidgedMultifractal Perlin;

        public int CaveEntry;

        public int Cave;

        public override void Init()
        {
            Perlin = new RidgedMultifractal();
            Perlin.OctaveCount = 3;
            SimplexNoise.Initialize();
            // These hashes are the tags appended to a column's biome NoiseBuilder at the end of
            // OnCustomGenerate.
            CaveEntry = "CaveEntry".GetHashCode();
            Cave = "Cave".GetHashCode();
        }

        public override void OnCustomGenerate(IWorldGenerator Parent, TerrainDatas Block, BiomeData Data, HasTimeDelegate HasTime)
        {
            // Ground level in voxel units; for example, WorldGroundLevel 64 with Scale 0.5 gives
            // 128.
            int groundLevel = (int)(Block.Informations.WorldGroundLevel / Block.Informations.Scale);
            int index = 0;
            int worldY = 0;
            int groundDepth = 0;
            int worldZ = 0;
            int ground;
            float entryNoise;
            float caveBottom;
            float caveTop;
            float ridged;
            // Both arrays hold one entry per column and are read with a running index that
            // advances z-fastest inside x, so index equals i * VoxelCountZ + j.
            int[] grounds = Data.GetGrounds(Block.Informations.VoxelCountX, Block.Informations.VoxelCountZ);
            NoiseBuilder[] biomes = Data.GetBiomes(Block.Informations.VoxelCountX, Block.Informations.VoxelCountZ);
            bool hasCave = false;
            bool hasEntry = false;
            for (int i = 0; i < Block.VoxelCountX; i++)
            {
                int worldX = Block.GetWorldX(i);
                for (int j = 0; j < Block.VoxelCountZ; j++)
                {
                    worldZ = Block.GetWorldZ(j);
                    ground = grounds[index];
                    hasCave = (hasEntry = false);
                    for (int k = 0; k < CaveYCount; k++)
                    {
                        // Adding k * 180 to both coordinates moves each layer's sample point, so
                        // each layer is gated by a different part of the ridged field.
                        ridged = (float)Perlin.GetValue((float)worldX * RidgedFrequency + (float)(k * 180), 0.0, (float)worldZ * RidgedFrequency + (float)(k * 180));
                        if (ridged < MinRidgetNoise)
                        {
                            continue;
                        }
                        // Entry noise does not depend on k, so every layer of a column makes the
                        // same decision about breaking through the surface.
                        entryNoise = SimplexNoise.Noise2((float)worldZ * CaveEntryFrequency + 480f, (float)worldX * CaveEntryFrequency + 480f);
                        // Floor and ceiling are heights above ground level. With noise 0 and the
                        // defaults, the floor is 1 * 3 - 1 = 2 and the ceiling is 1 * 6 + 5 = 11;
                        // layer 1 adds 4 to both, giving 6 and 15.
                        caveBottom = (SimplexNoise.Noise2((float)worldX * 0.05f + (float)(k * 150), (float)worldZ * 0.03f + (float)(k * 120)) + 1f) * GroundVariationPower + GroundOffset;
                        caveTop = (SimplexNoise.Noise2((float)worldZ * 0.05f + (float)(k * 120), (float)worldX * 0.05f + (float)(k * 150)) + 1f) * HeightVariationPower + HeightMinSize;
                        caveBottom += (float)k * CaveHeightOffset;
                        caveTop += (float)k * CaveHeightOffset;
                        for (int l = 0; l < Block.VoxelCountY; l++)
                        {
                            worldY = Block.GetWorldY(l);
                            groundDepth = worldY - ground;
                            int height = worldY - groundLevel;
                            // A voxel is carved only if it is above ground level, lies in
                            // [(int)caveBottom, caveTop) and still has positive volume. It must
                            // also be at least three voxels below its column's surface, unless
                            // entry noise exceeds CaveEntryMinSize.
                            if (height <= 0 || (groundDepth >= -2 && !(entryNoise > CaveEntryMinSize)) || !((float)height < caveTop) || height < (int)caveBottom || !(Block.GetFloat(i, l, j) > 0f))
                            {
                                continue;
                            }
                            hasCave = true;
                            // Carving at depth -2 or shallower marks the column as an entry rather
                            // than a closed cave.
                            if (groundDepth > -3)
                            {
                                hasEntry = true;
                            }
                            // The floor voxel keeps the fractional part of the floor height as its
                            // volume; a floor of 2.4 at height 2 leaves 0.4.
                            if (height == (int)caveBottom)
                            {
                                Block.SetFloat(i, l, j, caveBottom - (float)height);
                            }
                            else
                            {
                                Block.SetByteAndFloat(i, l, j, 0, 0f);
                            }
                        }
                    }
                    // A column gets at most one tag however many layers were carved, and an entry
                    // takes precedence over a plain cave.
                    if (biomes != null)
                    {
                        if (hasEntry)
                        {
                            biomes[index].Append(CaveEntry);
                        }
                        else if (hasCave)
                        {
                            biomes[index].Append(Cave);
                        }
                    }
                    index++;
                }
            }
        }
    }
}
