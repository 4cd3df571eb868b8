/*
 * Builds floating islands above world ground level, and runs only when called with a
 * HeightMapGenerator parent. Ridged noise decides where islands exist and how thick they are, and
 * Perlin noise shifts each column's base height. A padded grid of river values, one cell larger on
 * each side than the block, is rebuilt per block from two more noise modules. Columns whose four
 * diagonal neighbours are all river have their top lowered onto a step grid and get a water voxel
 * on that step, which forms terraced waterfalls. Init must run before any river or island
 * sampling.
 */
using LibNoise;
using System;
using System.Linq;
using UnityEngine;

namespace TerrainEngine
{
    [Serializable]
    public class FloatingIslandGenerator : IWorldGenerator
    {
        public int HeightFromGround = 50;

        public float IslandTopScale = 30f;

        public float IslandDownScale = 5f;

        public float MinNoise;

        public float Frequency = 0.005f;

        public float HeightRandomVariation = 10f;

        public float HeightRandomFrequency = 0.01f;

        public LibNoise.IModule IslandModule;

        public LibNoise.Perlin RandomHeight;

        public int WaterfallRandomHeight = 6;

        private LibNoise.IModule RiversNoise;

        private LibNoise.Perlin RiversPerlin;

        public override void Init()
        {
            IslandModule = new RidgedMultifractal
            {
                Frequency = Frequency,
                Seed = Information.IntSeed,
                OctaveCount = 4,
                Lacunarity = 1.75
            };
            RandomHeight = new LibNoise.Perlin
            {
                OctaveCount = 1,
                Frequency = HeightRandomFrequency
            };
            RiversNoise = new Billow
            {
                OctaveCount = 1
            };
            RiversPerlin = new LibNoise.Perlin
            {
                OctaveCount = 1
            };
            base.Init();
        }

        /// <summary>
        /// Outside areas where RiversPerlin exceeds 0.5 this returns 1; inside them it returns the
        /// billow value, and values at or below 0 count as river in OnCustomGenerate.
        /// </summary>
        public float GetRiver(int x, int z)
        {
            if (RiversPerlin.GetValue((float)x * 0.01f, 0.0, (float)z * 0.01f) > 0.5)
            {
                return (float)RiversNoise.GetValue((float)x * 0.04f, 0.0, (float)z * 0.04f);
            }
            return 1f;
        }

        /// <summary>
        /// Fills a (SizeX + 2) by (SizeZ + 2) grid in which cell [i][j] holds world column (WorldX
        /// + i - 1, WorldZ + j - 1), so a block column j is read at index j + 1. Existing row
        /// arrays are reused rather than reallocated.
        /// </summary>
        public void GetRivers(ref float[][] TempRivers, int WorldX, int WorldZ, int SizeX, int SizeZ)
        {
            if (TempRivers == null)
            {
                TempRivers = new float[SizeX + 2][];
            }
            for (int i = 0; i < SizeX + 2; i++)
            {
                float[] array = TempRivers[i];
                if (array == null)
                {
                    array = (TempRivers[i] = new float[SizeZ + 2]);
                }
                for (int j = 0; j < SizeZ + 2; j++)
                {
                    array[j] = GetRiver(WorldX + i - 1, WorldZ + j - 1);
                }
            }
        }

        public override void OnCustomGenerate(IWorldGenerator Parent, TerrainDatas Block, BiomeData Data, HasTimeDelegate HasTime)
        {
            if (!(Parent is HeightMapGenerator))
            {
                return;
            }
            // Island base in voxel units; ground level 64 at scale 1 plus the default 50 gives
            // 114.
            int baseHeight = (int)(Information.WorldGroundLevel / Information.Scale) + HeightFromGround;
            int worldX = 0;
            int worldZ = 0;
            int y = 0;
            int worldY = 0;
            int index = 0;
            float f = 0f;
            float heightOffset = 0f;
            float bottom = 0f;
            float top = 0f;
            float[][] rivers = Data.GetCustomData("TempRivers") as float[][];
            byte[] types = Data.GetCustomData("TempTypes") as byte[];
            GetRivers(ref rivers, Block.WorldX, Block.WorldZ, Block.Informations.VoxelCountX, Block.Informations.VoxelCountZ);
            bool waterfall = false;
            for (int j = 0; j < Block.VoxelCountX; j++)
            {
                worldX = Block.GetWorldX(j);
                int k = 0;
                while (k < Block.VoxelCountZ)
                {
                    worldZ = Block.GetWorldZ(k);
                    f = (float)IslandModule.GetValue(worldX, 0.0, worldZ);
                    // Only noise at or above MinNoise forms an island; subtracting MinNoise makes
                    // thickness start at 0 at the island's edge. With MinNoise 0.2 and noise 0.5,
                    // the island spans base - 1.5 to base + 9 with the default scales.
                    if (!(f < MinNoise))
                    {
                        heightOffset = (float)RandomHeight.GetValue(worldX, 0.0, worldZ) * HeightRandomVariation;
                        f -= MinNoise;
                        bottom = baseHeight + heightOffset - f * IslandDownScale;
                        top = baseHeight + heightOffset + f * IslandTopScale;
                        if (rivers != null)
                        {
                            // The diagonal neighbours sit at j ± 1 and k ± 1, each shifted by 1
                            // for the grid border. Any non-river neighbour means a bank, which is
                            // raised by one voxel.
                            if ((double)rivers[j + 1 + 1][k + 1 + 1] > 0.0 || (double)rivers[j + 1 + 1][k - 1 + 1] > 0.0 || (double)rivers[j - 1 + 1][k + 1 + 1] > 0.0 || (double)rivers[j - 1 + 1][k - 1 + 1] > 0.0)
                            {
                                top += 1f;
                                waterfall = false;
                            }
                            else
                            {
                                // Snaps the top down to a multiple of a step length between
                                // WaterfallRandomHeight and about three times that. With the
                                // default 6 and river noise 0, the step is 12, so top 50 becomes
                                // 48.
                                float waterfallStep = top % (float)(WaterfallRandomHeight + (int)((RiversPerlin.GetValue((double)worldX * 0.002, f * 0.002, (double)worldZ * 0.002) + 1.0) * (double)WaterfallRandomHeight));
                                if (top - waterfallStep > bottom)
                                {
                                    top -= waterfallStep;
                                    waterfall = true;
                                }
                                else
                                {
                                    // If snapping would reach the island floor, top becomes -1, so
                                    // no surface water is placed in that column.
                                    top = -1f;
                                    waterfall = true;
                                }
                            }
                        }
                        for (y = 0; y < Block.VoxelCountY; y++)
                        {
                            worldY = Block.GetWorldY(y);
                            if (!((float)worldY > bottom))
                            {
                                continue;
                            }
                            if (waterfall)
                            {
                                // Volume 2 exceeds the 1.1 threshold that FluidGenerator.Generate
                                // maps to FluidData.RiverVolume. The break leaves everything above
                                // the water voxel untouched.
                                if ((float)worldY > bottom + 1f && worldY == (int)top)
                                {
                                    Block.SetByteAndFloat(j, y, k, BlockManager.Water, 2f);
                                    break;
                                }
                            }
                            if (!((float)worldY >= top + 1f))
                            {
                                // The top voxel gets the fractional remainder, e.g. top 48.3 at Y
                                // 48 gives 0.3. Partial voxels keep the larger of that and the
                                // existing volume, so existing terrain is not thinned.
                                f = Mathf.Clamp(top - (float)worldY, 0f, 1f);
                                if (f != 1f)
                                {
                                    f = Mathf.Max(Block.GetFloat(j, y, k), f);
                                }
                                Block.SetByteAndFloat(j, y, k, (types != null) ? types[index] : ((byte)1), f);
                            }
                        }
                    }
                    k++;
                    index++;
                }
            }
        }
    }
}
