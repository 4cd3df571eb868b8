/*
 * Decides which fluid fills low empty voxels and records fluid volumes for simulation.
 * FluidInformation describes one fluid, caches hashes of its biome name lists and reports whether
 * a column's biome builder allows it. FluidGenerator.Init supplies a default Water fluid and
 * resolves each fluid's voxel id from the palette. Generate then fills empty or thin voxels at or
 * below ground level plus YOffset with the first fluid that accepts the column. Every fluid voxel
 * with enough volume is written into FluidDatas.
 */
using LibNoise;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TerrainEngine
{
    [Serializable]
    public class FluidInformation
    {
        public string VoxelName = "";
        public int VoxelID;
        public int Viscosity = 4;
        public int Evaporation = 6;
        public bool CanFlow = true;
        public int MinVolumeToFlow;
        public bool GenerateUV;
        public bool GenerateNormals;
        public bool GenerateTangents;
        public List<string> BiomeNames = new List<string>();
        public List<string> RequiredNames = new List<string>();
        public bool EnableMesh = true;

        private List<int> BiomeNamesHashCode = new List<int>();

        private List<int> RequiredNamesHashCode = new List<int>();

        /// <summary>
        /// Must run before IsValid and again after the name lists change, since IsValid reads only
        /// the cached hashes.
        /// </summary>
        public void Init()
        {
            BiomeNamesHashCode.Clear();
            RequiredNamesHashCode.Clear();
            foreach (string name in BiomeNames)
            {
                BiomeNamesHashCode.Add(name.GetHashCode());
            }
            foreach (string name2 in RequiredNames)
            {
                RequiredNamesHashCode.Add(name2.GetHashCode());
            }
        }

        /// <summary>
        /// An empty biome list or a missing builder array accepts any column. Otherwise the
        /// column's builder must contain the biome hashes, and the required hashes too when any are
        /// listed. FluidType is written only on success.
        /// </summary>
        public bool IsValid(int x, int z, int f, NoiseBuilder[] Modules, ref byte FluidType)
        {
            if (BiomeNames == null || BiomeNames.Count == 0 || Modules == null)
            {
                FluidType = (byte)VoxelID;
                return true;
            }
            if (Modules[f].Contains(BiomeNamesHashCode))
            {
                if (RequiredNames != null && RequiredNames.Count > 0 && !Modules[f].Contains(RequiredNamesHashCode))
                {
                    return false;
                }
                FluidType = (byte)VoxelID;
                return true;
            }
            return false;
        }
    }
    [Serializable]
    public class FluidGenerator : IWorldGenerator
    {
        public bool GenerateOcean = true;

        public FluidInformation[] Fluids;

        public float YOffset;

        public override void Init()
        {
            // With no fluids configured, the generator falls back to a single Water fluid.
            if (Fluids == null || Fluids.Length == 0)
            {
                Fluids = new FluidInformation[1];
                Fluids[0] = new FluidInformation();
                Fluids[0].VoxelName = "Water";
                Fluids[0].Viscosity = 4;
                Fluids[0].MinVolumeToFlow = 0;
            }
            foreach (FluidInformation fluidInformation in Fluids)
            {
                fluidInformation.Init();
                // Looked up case-insensitively in the palette; an unknown name gives 0.
                fluidInformation.VoxelID = GetBlock(fluidInformation.VoxelName);
            }
            base.Init();
        }

        public override void OnTerrainDataCreate(TerrainDatas Data)
        {
            FluidDatas fluidDatas = Data.GetCustomData<FluidDatas>(DataName);
            if (fluidDatas == null)
            {
                fluidDatas = new FluidDatas();
                Data.RegisterCustomData(DataName, fluidDatas);
            }
            fluidDatas.UID = UID;
        }

        public override bool Generate(TerrainDatas Block, BiomeData Data, HasTimeDelegate HasTime)
        {
            int groundLevel = (int)(Information.WorldGroundLevel / Information.Scale);
            NoiseBuilder[] biomes = Data.GetBiomes(Block.Informations.VoxelCountX, Block.Informations.VoxelCountZ);
            FluidDatas customData = Block.GetCustomData<FluidDatas>(DataName);
            // Stays Water when there are no biome builders. Otherwise the fluid loop overwrites
            // it, ending at 0 when no fluid accepts the column.
            byte FluidType = BlockManager.Water;
            byte voxelType = 0;
            float volume = 0f;
            int fluidCount = Fluids.Length;
            for (int i = 0; i < Block.Informations.VoxelCountY; i++)
            {
                int worldY = Block.GetWorldY(i);
                // The index restarts for each Y layer, so it follows the x-major column layout of
                // the biome array.
                int index = 0;
                for (int j = 0; j < Block.Informations.VoxelCountX; j++)
                {
                    for (int k = 0; k < Block.Informations.VoxelCountZ; k++)
                    {
                        Block.GetByteAndFloat(j, i, k, ref voxelType, ref volume);
                        // Only voxels at or below ground level + YOffset that are empty or below
                        // 0.6 volume are filled.
                        if (GenerateOcean && (float)worldY - (float)groundLevel - YOffset <= 0f && (voxelType == BlockManager.None || volume < 0.6f))
                        {
                            if (biomes != null)
                            {
                                for (int l = 0; l < fluidCount; l++)
                                {
                                    if (Fluids[l].IsValid(j, k, index, biomes, ref FluidType))
                                    {
                                        break;
                                    }
                                    FluidType = 0;
                                }
                            }
                            if (FluidType != 0)
                            {
                                voxelType = FluidType;
                                // The surface layer gets 0.6 and deeper layers get full volume.
                                // Ground level 40 with YOffset 0 gives 0.6 at Y 40 and 1 at Y 39;
                                // a fractional YOffset never matches, so every filled voxel gets
                                // 1.
                                volume = ((!((float)worldY - (float)groundLevel - YOffset == 0f)) ? 1f : 0.6f);
                                Block.SetByteAndFloat(j, i, k, FluidType, volume);
                            }
                        }
                        // This also records fluids placed by earlier generators. Volume 0.6 stores
                        // 0.6 * MaxVolume truncated, and anything above 1.1, such as floating
                        // island water, stores RiverVolume.
                        if (Palette[voxelType].VoxelType == VoxelTypes.FLUID && volume >= 0.5f)
                        {
                            customData.SetInt(j, i, k, (volume > 1.1f) ? FluidData.RiverVolume : ((int)((float)FluidData.MaxVolume * volume)));
                        }
                        index++;
                    }
                }
            }
            return true;
        }
    }
}
