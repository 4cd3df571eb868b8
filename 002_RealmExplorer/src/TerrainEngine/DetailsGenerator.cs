/*
 * Places detail objects on ground voxels and records their ids in this generator's DetailDatas.
 * Init links the requirement noises, numbers the detail list, resolves each requirement entry to
 * its DetailInfo and fills in defaults, then initialises the container with the world seed.
 * Generate walks the "Grounds" and "TopGrounds" voxel lists kept in BiomeData. It filters each
 * column through the density and biome requirements and lets SelectObjectToApply pick and write an
 * object. Bottom grounds in a block that spans world ground level also get a chance to place an
 * object on the fluid voxel at that level. OnModifyVoxel clears a stored detail when its voxel is
 * edited.
 */
using LibNoise;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

namespace TerrainEngine
{
    [Serializable]
    public class DetailsGenerator : IWorldGenerator
    {
        /// <summary>
        /// The two components are passed as the density arguments of ObjectsRequirements.IsValid
        /// for every candidate ground voxel.
        /// </summary>
        public VectorI2 Density;

        public List<DetailInfo> DetailsObjects;

        public NoiseObjectsContainer ObjectsRequirements;

        public NoisesContainer RequirementNoises;

        public override void OnTerrainDataCreate(TerrainDatas Data)
        {
            DetailDatas detailDatas = Data.GetCustomData<DetailDatas>(DataName);
            if (detailDatas == null)
            {
                detailDatas = new DetailDatas();
                Data.RegisterCustomData(DataName, detailDatas);
            }
            detailDatas.UID = UID;
        }

        public override void Init()
        {
            // Links the container to its noises before ObjectsRequirements.Init runs at the end of
            // this method, after every entry has been resolved.
            ObjectsRequirements.Container = RequirementNoises;
            for (int i = 0; i < DetailsObjects.Count; i++)
            {
                // ObjectId is the list position; SelectObjectToApply stores ObjectId + 1, so a
                // stored 0 means no detail.
                DetailsObjects[i].ObjectId = i;
                DetailsObjects[i].RandomScale.Init();
            }
            foreach (NoiseObjects noisesObject in ObjectsRequirements.NoisesObjects)
            {
                foreach (NoiseObject @object in noisesObject.Objects)
                {
                    // Resolved by a linear search on name; the first DetailInfo with that name
                    // wins.
                    @object.Object = GetInfo(@object.Name);
                    // GroundType -1 marks an entry with no placement rules, which then gets ground
                    // type 0, height range 0 to 999 and opaque voxels.
                    if (@object.GroundType == -1)
                    {
                        @object.GroundType = 0;
                        @object.MaxHeight = 999;
                        @object.MinHeight = 0;
                        @object.VoxelType = VoxelTypes.OPAQUE;
                    }
                }
            }
            ObjectsRequirements.Init(Information.IntSeed);
        }

        public override bool Generate(TerrainDatas Block, BiomeData Data, HasTimeDelegate HasTime)
        {
            DetailDatas customData = Block.GetCustomData<DetailDatas>(DataName);
            NoiseBuilder[] biomes = Data.GetBiomes(Block.Informations.VoxelCountX, Block.Informations.VoxelCountZ);
            int[] grounds = Data.GetGrounds(Block.Informations.VoxelCountX, Block.Informations.VoxelCountZ);
            List<VectorI3> list = Data.GetCustomData("Grounds") as List<VectorI3>;
            List<VectorI3> list2 = Data.GetCustomData("TopGrounds") as List<VectorI3>;
            int groundLevel = (int)(Information.WorldGroundLevel / Information.Scale);
            int GroundHeight = 0;
            byte GroundType = 0;
            VoxelTypes voxelTypes = VoxelTypes.OPAQUE;
            // Seeds from block position and world seed; position (1, 2, 3) with seed 10 gives 1 +
            // 2 - 3 * 10 = -27.
            FastRandom FRandom = new FastRandom(Block.Position.x + Block.Position.y - Block.Position.z * Block.Informations.IntSeed);
            NoiseBuilder noiseBuilder = null;
            int worldY = Block.WorldY;
            if (list != null)
            {
                foreach (VectorI3 item in list)
                {
                    // Column index in the same x-major layout as grounds and biomes; x 2, z 5 with
                    // VoxelCountZ 16 gives 37.
                    int index = item.x * Information.VoxelCountZ + item.z;
                    noiseBuilder = biomes[index];
                    // Every IsValid call draws from FRandom, so the order of the ground list
                    // affects all later picks in this block.
                    if (!ObjectsRequirements.IsValid(noiseBuilder, FRandom, Density.x, Density.y))
                    {
                        continue;
                    }
                    int worldX = Block.GetWorldX(item.x);
                    int y = item.y;
                    int worldY2 = Block.GetWorldY(y);
                    int worldZ = Block.GetWorldZ(item.z);
                    // Height is measured from world ground level and depth from this column's own
                    // ground height.
                    GroundHeight = worldY2 - groundLevel;
                    int depth = worldY2 - grounds[index];
                    GroundType = Block.GetByte(item.x, y, item.z);
                    voxelTypes = Palette[GroundType].VoxelType;
                    SelectObjectToApply(customData, ObjectsRequirements, voxelTypes, item.x, y, item.z, worldX, worldY2, worldZ, GroundHeight, depth, GroundType, FRandom, ref Data.SelectedObjects, noiseBuilder, HeightSides.BOTTOM);
                    // Only blocks whose Y range [worldY, worldY + VoxelCountY) contains world
                    // ground level check the fluid voxel; worldY 32, 32 voxels high and ground
                    // level 40 give waterY 8.
                    if (worldY > groundLevel || worldY + Block.VoxelCountY <= groundLevel)
                    {
                        continue;
                    }
                    int waterY = groundLevel - worldY;
                    // The fluid voxel is considered only if it holds no detail yet. It reuses the
                    // ground voxel's world Y, height and depth for the requirement checks.
                    if (customData.GetByte(item.x, waterY, item.z) == 0)
                    {
                        GroundType = Block.GetByte(item.x, waterY, item.z);
                        if ((voxelTypes = Palette[GroundType].VoxelType) == VoxelTypes.FLUID)
                        {
                            SelectObjectToApply(customData, ObjectsRequirements, voxelTypes, item.x, waterY, item.z, worldX, worldY2, worldZ, GroundHeight, depth, GroundType, FRandom, ref Data.SelectedObjects, noiseBuilder, HeightSides.BOTTOM);
                        }
                        noiseBuilder = null;
                    }
                }
            }
            // Top grounds are matched against HeightSides.TOP requirements and skip the fluid
            // check.
            if (list2 != null)
            {
                foreach (VectorI3 item2 in list2)
                {
                    int index = item2.x * Information.VoxelCountZ + item2.z;
                    noiseBuilder = biomes[index];
                    if (!ObjectsRequirements.IsValid(noiseBuilder, FRandom, Density.x, Density.y))
                    {
                        continue;
                    }
                    int worldX2 = Block.GetWorldX(item2.x);
                    int y2 = item2.y;
                    int worldY3 = Block.GetWorldY(y2);
                    int worldZ2 = Block.GetWorldZ(item2.z);
                    GroundHeight = worldY3 - groundLevel;
                    int depth2 = worldY3 - grounds[index];
                    GroundType = Block.GetByte(item2.x, y2, item2.z);
                    voxelTypes = Palette[GroundType].VoxelType;
                    SelectObjectToApply(customData, ObjectsRequirements, voxelTypes, item2.x, y2, item2.z, worldX2, worldY3, worldZ2, GroundHeight, depth2, GroundType, FRandom, ref Data.SelectedObjects, noiseBuilder, HeightSides.TOP);
                    noiseBuilder = null;
                }
            }
            return true;
        }

        public DetailInfo GetInfo(string Name)
        {
            foreach (DetailInfo detailsObject in DetailsObjects)
            {
                if (detailsObject.Name == Name)
                {
                    return detailsObject;
                }
            }
            return null;
        }

        /// <summary>
        /// The detail id sits in the high byte of each ushort; a stored 773 gives 773 &gt;&gt; 8 =
        /// 3. A nonzero id clears the whole entry, and the edit is never blocked.
        /// </summary>
        public override bool OnModifyVoxel(TerrainBlockServer Block, uint TObject, byte Type, float Volume, byte NewType, float NewVolume, ushort x, ushort y, ushort z)
        {
            DetailDatas customData = Block.Voxels.GetCustomData<DetailDatas>(DataName);
            ushort[] data = customData.GetData(x, y, z);
            if (data == null)
            {
                return true;
            }
            int voxelFlatten = Block.Information.GetVoxelFlatten(x, y, z);
            int detailId = data[voxelFlatten] >> 8;
            if (detailId != 0)
            {
                data[voxelFlatten] = 0;
            }
            return true;
        }
    }
}
