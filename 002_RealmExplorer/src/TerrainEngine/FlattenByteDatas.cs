/*
 * Holds the whole terrain block as two flat arrays, one type byte and one volume float per voxel,
 * indexed as x * VoxelCountY * VoxelCountZ + y * VoxelCountZ + z. Both the coordinate accessors
 * and the Flatten accessors, which take that index directly, set Dirty on write. Clear uses Dirty
 * to skip zeroing a block nobody touched. ApplyTo copies every voxel into another TerrainDatas and
 * then passes its Customs across.
 */
using System;
using UnityEngine;

namespace TerrainEngine
{
    public class FlattenByteDatas : TerrainDatas
    {
        public byte[] Types;
        public float[] Volumes;

        public int VoxelCount;

        public override void Init(TerrainInformation Information, VectorI3 Position)
        {
            base.Init(Information, Position);

            // Dirty starts false, so a Clear on a block that was never modified does no work.
            VoxelCount = (VoxelCountX * VoxelCountY * VoxelCountZ);
            Dirty = false;
            // The arrays are allocated only once. A reused instance keeps its first size and
            // relies on Clear having zeroed it.
            if (Types == null)
            {
                Types = new byte[VoxelCount];
                Volumes = new float[VoxelCount];
            }
        }

        public override void Clear()
        {
            // base.Clear runs only in this branch, so a clean block skips it too.
            if (Dirty)
            {
                Dirty = false;
                for (int n = 0; n < VoxelCount; n++)
                {
                    Types[n] = 0;
                    Volumes[n] = 0;
                }

                base.Clear();
            }
        }

        public override byte GetByte(int x, int y, int z)
        {
            // With VoxelCountY = VoxelCountZ = 16, voxel (2, 3, 4) maps to 2*256 + 3*16 + 4 = 564.
            return Types[x * VoxelCountY * VoxelCountZ + y * VoxelCountZ + z];
        }

        public override float GetFloat(int x, int y, int z)
        {
            return Volumes[x * VoxelCountY * VoxelCountZ + y * VoxelCountZ + z];
        }

        public override byte GetByteAndFloat(int x, int y, int z, ref byte Type, ref float Volume)
        {
            int id = x * VoxelCountY * VoxelCountZ + y * VoxelCountZ + z;
            Type = Types[id];
            Volume = Volumes[id];

            return Type;
        }

        public override void SetByte(int x, int y, int z, byte Value)
        {
            Dirty = true;
            Types[x * VoxelCountY * VoxelCountZ + y * VoxelCountZ + z] = Value;
        }
        public override void SetFloat(int x, int y, int z, float Value)
        {
            Dirty = true;
            Volumes[x * VoxelCountY * VoxelCountZ + y * VoxelCountZ + z] = Value;
        }


        public override void SetByteAndFloat(int x, int y, int z, byte Type, float Value)
        {
            int Id = x * VoxelCountY * VoxelCountZ + y * VoxelCountZ + z;
            Dirty = true;
            Types[Id] = Type;
            Volumes[Id] = Value;
        }

        public override bool HasVolume(int x, int y, int z, float MinVolume)
        {
            int ID = x * VoxelCountY * VoxelCountZ + y * VoxelCountZ + z;
            // A voxel counts as solid only when its type is not BlockManager.None and its volume
            // reaches MinVolume.
            if (Types[ID] == BlockManager.None)
            {
                return false;
            }
            if (Volumes[ID] < MinVolume)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// The Flatten accessors take the flat index directly, skipping the multiply for callers
        /// that walk the arrays in order.
        /// </summary>
        public Byte GetFlattenByte(int i)
        {
            return Types[i];
        }

        public float GetFlattenFloat(int i)
        {
            return Volumes[i];
        }

        public Byte GetFlattenByteAndFloat(int i, ref byte Type, ref float Volume)
        {
            Type = Types[i];
            Volume = Volumes[i];

            return Type;
        }

        public void SetFlattenByte(int i,Byte Type)
        {
            Dirty = true;
            Types[i] = Type;
        }

        public void SetFlattenFloat(int i,float Value)
        {
            Dirty = true;
            Volumes[i] = Value;
        }

        public void SetFlattenByteAndFloat(int i,Byte Type,float Value)
        {
            Dirty = true;
            Types[i] = Type;
            Volumes[i] = Value;
        }

        public void ApplyTo(TerrainDatas Data)
        {
            int GlobalId = 0;
            // The x, y, z nesting walks the flat arrays in storage order, so GlobalId matches the
            // index formula without recomputing it.
            for (int x = 0; x < VoxelCountX; x++)
            {
                for (int y = 0; y < VoxelCountY; y++)
                {
                    for (int z = 0; z < VoxelCountZ; z++)
                    {
                        Data.SetByteAndFloat(x, y, z,Types[GlobalId],Volumes[GlobalId]);
                        GlobalId++;
                    }
                }
            }

            //To avoid double free
            Data.Customs = Customs;
            Customs = null;
        }
    }
}
