/*
 * Places game objects such as props on ground voxels and stores each one's id, orientation and
 * scale in this generator's GameObjectDatas. Init numbers the object list, prepares the random
 * orientation and scale ranges, resolves each requirement entry to its GameObjectInfo and
 * initialises the container with the world seed. Generate follows the same ground, fluid and
 * top-ground passes as the detail generator, but passes AddObject to SelectObjectToApply so random
 * orientation and scale are stored. OnModifyVoxel removes an object when its voxel is emptied.
 */
using LibNoise;
using Lidgren.Network;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

namespace TerrainEngine
{
    [Serializable]
    public class GameObjectGenerator : IWorldGenerator
    {
        /// <summary>
        /// Passed as the two density arguments of ObjectsRequirements.IsValid for each candidate
        /// ground voxel.
        /// </summary>
        public VectorI2 Density;

        public NoiseObjectsContainer ObjectsRequirements;

        public NoisesContainer RequirementNoises;

        public List<GameObjectInfo> GameObjects;

        public override void Init()
        {
            ObjectsRequirements.Container = RequirementNoises;
            for (int i = 0; i < GameObjects.Count; i++)
            {
                // ObjectId is the list position; AddObject stores ObjectId + 1, so 0 means no
                // object.
                GameObjects[i].ObjectId = i;
                // Set before RandomScale.Init so initialisation sees the flag.
                GameObjects[i].RandomScale.UseXOnly = true;
                GameObjects[i].RandomOrientation.Init();
                GameObjects[i].RandomScale.Init();
            }
            foreach (NoiseObjects noisesObject in ObjectsRequirements.NoisesObjects)
            {
                foreach (NoiseObject @object in noisesObject.Objects)
                {
                    @object.Object = GetInfo(@object.Name);
                    // GroundType -1 marks an entry with no placement rules, replaced by ground
                    // type 0, heights 0 to 999 and opaque voxels.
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

        public override void OnTerrainDataCreate(TerrainDatas Data)
        {
            GameObjectDatas gameObjectDatas = Data.GetCustomData<GameObjectDatas>(DataName);
            if (gameObjectDatas == null)
            {
                gameObjectDatas = new GameObjectDatas();
                Data.RegisterCustomData(DataName, gameObjectDatas);
            }
            gameObjectDatas.UID = UID;
        }

        public override bool Generate(TerrainDatas Block, BiomeData Data, HasTimeDelegate HasTime)
        {
            GameObjectDatas customData = Block.GetCustomData<GameObjectDatas>(DataName);
            NoiseBuilder[] biomes = Data.GetBiomes(Block.Informations.VoxelCountX, Block.Informations.VoxelCountZ);
            int[] grounds = Data.GetGrounds(Block.Informations.VoxelCountX, Block.Informations.VoxelCountZ);
            List<VectorI3> list = Data.GetCustomData("Grounds") as List<VectorI3>;
            List<VectorI3> list2 = Data.GetCustomData("TopGrounds") as List<VectorI3>;
            int groundLevel = (int)(Information.WorldGroundLevel / Information.Scale);
            int GroundHeight = 0;
            byte GroundType = 0;
            VoxelTypes voxelTypes = VoxelTypes.OPAQUE;
            // Seeds from the block position's hash times the world seed, so picks depend only on
            // those two values.
            FastRandom FRandom = new FastRandom(Block.Position.GetHashCode() * Block.Informations.IntSeed);
            NoiseBuilder noiseBuilder = null;
            int worldY = Block.WorldY;
            if (list != null)
            {
                foreach (VectorI3 item in list)
                {
                    // Column index in the x-major layout used by grounds and biomes; x 2, z 5 with
                    // VoxelCountZ 16 gives 37.
                    int index = item.x * Information.VoxelCountZ + item.z;
                    noiseBuilder = biomes[index];
                    // IsValid draws from FRandom, so list order changes which objects later voxels
                    // get.
                    if (!ObjectsRequirements.IsValid(noiseBuilder, FRandom, Density.x, Density.y))
                    {
                        continue;
                    }
                    int worldX = Block.GetWorldX(item.x);
                    int y = item.y;
                    int worldY2 = Block.GetWorldY(y);
                    int worldZ = Block.GetWorldZ(item.z);
                    GroundHeight = worldY2 - groundLevel;
                    int depth = worldY2 - grounds[index];
                    GroundType = Block.GetByte(item.x, y, item.z);
                    voxelTypes = Palette[GroundType].VoxelType;
                    SelectObjectToApply(customData, ObjectsRequirements, voxelTypes, item.x, y, item.z, worldX, worldY2, worldZ, GroundHeight, depth, GroundType, FRandom, ref Data.SelectedObjects, noiseBuilder, HeightSides.BOTTOM, AddObject);
                    // The fluid surface voxel is tried only when world ground level falls inside
                    // this block's Y range, and only if no object is stored there yet.
                    if (worldY > groundLevel || worldY + Block.VoxelCountY <= groundLevel)
                    {
                        continue;
                    }
                    int waterY = groundLevel - worldY;
                    if (customData.GetByte(item.x, waterY, item.z) == 0)
                    {
                        GroundType = Block.GetByte(item.x, waterY, item.z);
                        if ((voxelTypes = Palette[GroundType].VoxelType) == VoxelTypes.FLUID)
                        {
                            SelectObjectToApply(customData, ObjectsRequirements, voxelTypes, item.x, waterY, item.z, worldX, worldY2, worldZ, GroundHeight, depth, GroundType, FRandom, ref Data.SelectedObjects, noiseBuilder, HeightSides.BOTTOM, AddObject);
                        }
                        noiseBuilder = null;
                    }
                }
            }
            // Top grounds are matched against HeightSides.TOP requirements with no fluid check.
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
                    SelectObjectToApply(customData, ObjectsRequirements, voxelTypes, item2.x, y2, item2.z, worldX2, worldY3, worldZ2, GroundHeight, depth2, GroundType, FRandom, ref Data.SelectedObjects, noiseBuilder, HeightSides.TOP, AddObject);
                    noiseBuilder = null;
                }
            }
            return true;
        }

        public void AddObject(ICustomTerrainData Data, FastRandom FRandom, int x, int y, int z, IObjectBaseInformations Info)
        {
            // Stores ObjectId + 1 as the byte, the random orientation truncated to an int, and the
            // random scale as the float.
            Data.SetByteIntFloat(x, y, z, (byte)(Info.ObjectId + 1), (int)(Info as GameObjectInfo).RandomOrientation.RandomF(FRandom), (Info as GameObjectInfo).RandomScale.RandomF(FRandom));
        }

        public GameObjectInfo GetInfo(string Name)
        {
            // An empty name returns null without searching; otherwise the first object with that
            // exact name wins.
            if (Name == "")
            {
                return null;
            }
            foreach (GameObjectInfo gameObject in GameObjects)
            {
                if (gameObject.Name == Name)
                {
                    return gameObject;
                }
            }
            return null;
        }

        public override bool OnModifyVoxel(TerrainBlockServer Block, uint TObject, byte Type, float Volume, byte NewType, float NewVolume, ushort x, ushort y, ushort z)
        {
            // Clears the stored object when the voxel's new volume drops to 0.5 or less, or when
            // its previous type was 0. The edit itself is always allowed.
            if (NewVolume <= 0.5f || Type == 0)
            {
                GameObjectDatas customData = Block.Voxels.GetCustomData<GameObjectDatas>(DataName);
                customData.SetByte(x, y, z, 0);
            }
            return true;
        }
    }
}
