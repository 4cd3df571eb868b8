/*
 * Base class for every world generator. Fields marked XmlIgnore are runtime context: UID, World,
 * Information and Palette. The remaining fields come from XML configuration. The virtual hooks for
 * initialisation, data creation, generation, child generation and voxel edits default to doing
 * nothing and allowing the edit. Subclasses share two helpers: SelectObjectToApply makes a
 * weighted random choice among noise objects whose rules match a voxel and writes it into custom
 * data, and GetBlock maps a voxel name to its palette index.
 */
using Artemis;
using LibNoise;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

namespace TerrainEngine
{
    [Serializable]
    public class IWorldGenerator
    {
        public delegate bool HasTimeDelegate();

        public delegate void SpawnCallBack(NoiseObject Obj, FastRandom FRandom, int x, int y, int z);

        public delegate void AddObjectDelegate(ICustomTerrainData Data, FastRandom FRandom, int x, int y, int z, IObjectBaseInformations Info);

        [XmlIgnore]
        public byte UID;

        [XmlIgnore]
        public WorldGenerator World;

        [XmlIgnore]
        public TerrainInformation Information;

        [XmlIgnore]
        public VoxelInformation[] Palette;

        public string Name;

        public string DataName;

        public int Priority;

        public string ClassName
        {
            get
            {
                return GetType().Name;
            }
        }

        public string FileName
        {
            get
            {
                // A generator of type CavesGenerator with DataName "Caves" gives
                // "CavesGenerator-Caves".
                return ClassName + "-" + DataName;
            }
        }

        public virtual void Init()
        {
        }

        public virtual void OnTerrainDataCreate(TerrainDatas Data)
        {
        }

        public virtual bool Generate(TerrainDatas Block, BiomeData Data, HasTimeDelegate HasTime)
        {
            return true;
        }

        public virtual void OnCustomGenerate(IWorldGenerator Parent, TerrainDatas Block, BiomeData Data, HasTimeDelegate HasTime)
        {
        }

        public virtual bool OnModifyVoxel(TerrainBlockServer Block, uint TObject, byte Type, float Volume, byte NewType, float NewVolume, ushort x, ushort y, ushort z)
        {
            return true;
        }

        public virtual bool ModifyCustomData(ITerrainBlock Block, ref ServerVoxelModification Point)
        {
            return false;
        }

        /// <summary>
        /// Returns true only when an object was written. SelectedObjects is a caller-owned buffer
        /// that is cleared and refilled on each call.
        /// </summary>
        public bool SelectObjectToApply(ICustomTerrainData Data, NoiseObjectsContainer Container, VoxelTypes VoxelType, int x, int y, int z, int WorldX, int WorldY, int WorldZ, int Height, int Depth, byte GroundType, FastRandom FRandom, ref List<NoiseObject> SelectedObjects, NoiseBuilder Builder, HeightSides Side, AddObjectDelegate OnAdd = null)
        {
            if (Container == null)
            {
                return false;
            }
            int totalChance = 0;
            int randomMax = 0;
            int count = Container.Count;
            int i = 0;
            int j = 0;
            SelectedObjects.Clear();
            i = 0;
            while (i < count)
            {
                // A whole group is skipped when its own requirements fail, before any of its
                // objects are checked.
                if (Container[i].IsValid(Builder, FRandom))
                {
                    NoiseObjects noiseObjects = Container[i];
                    j = 0;
                    while (j < noiseObjects.Objects.Count)
                    {
                        NoiseObject noiseObject = noiseObjects.Objects[j];
                        float SecondSeed = 0f;
                        if (noiseObject.IsValid(Builder, Height, Depth, WorldX, WorldY, WorldZ, GroundType, FRandom, VoxelType, Side, ref SecondSeed))
                        {
                            SelectedObjects.Add(noiseObject);
                            totalChance += noiseObject.Object.Chance;
                            // A nonzero SecondSeed adds the object a second time, doubling its
                            // weight in the draw.
                            if ((double)SecondSeed != 0.0)
                            {
                                SelectedObjects.Add(noiseObject);
                                totalChance += noiseObject.Object.Chance;
                            }
                        }
                        j++;
                    }
                }
                i++;
            }
            if (totalChance == 0)
            {
                return false;
            }
            // Roulette selection over cumulative chances. With A at 3 and B at 5, the total is 8;
            // a draw of 4 skips A's range 0 to 2 and lands in B's range 3 to 7.
            randomMax = FRandom.randomIntAbs(totalChance);
            totalChance = 0;
            IObjectBaseInformations Info = null;
            count = SelectedObjects.Count;
            for (i = 0; i < count; i++)
            {
                Info = SelectedObjects[i].Object;
                if (randomMax >= totalChance && randomMax < totalChance + Info.Chance)
                {
                    if (OnAdd == null)
                    {
                        // Without a callback, the stored int is 0 and the float is a random angle
                        // drawn with randomIntAbs(360).
                        Data.SetByteIntFloat(x, y, z, (byte)(Info.ObjectId + 1), 0, FRandom.randomIntAbs(360));
                    }
                    else
                    {
                        OnAdd(Data, FRandom, x, y, z, Info);
                    }
                    return true;
                }
                totalChance += Info.Chance;
            }
            return false;
        }

        /// <summary>
        /// Case-insensitive linear search returning the first matching index. A missing name also
        /// gives 0, so it cannot be told apart from the palette entry at index 0.
        /// </summary>
        public byte GetBlock(string Name)
        {
            Name = Name.ToLower();
            for (int i = 0; i < Palette.Length; i++)
            {
                if (Palette[i].Name.ToLower() == Name)
                {
                    return (byte)i;
                }
            }
            return 0;
        }
    }
}
