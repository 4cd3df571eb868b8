/*
 * Stores one type byte per voxel, split into per-chunk byte arrays. A chunk's array is drawn from
 * a shared pool only when that chunk first receives a non-zero value, so empty chunks hold no
 * array. Every accessor maps world voxel coordinates to a slot in Datas and an offset inside that
 * chunk, and a chunk with no array reads as type 0. Volume is not stored: a non-zero type reports
 * 0.99 and type 0 reports 0. Save and Read stream one byte per voxel in x, then y, then z order.
 * Read goes through SetByte, so chunks that are all zero stay without an array.
 */
using System;
using System.IO;
using UnityEngine;

namespace TerrainEngine
{
    public class ByteTerrainDatas : TerrainDatas
    {
        /// <summary>
        /// Shared by all instances and fetched on the first Init.
        /// </summary>
        public static PoolInfo PoolContainer;
        public PoolBytesArray[] Datas;

        public int VoxelCount;

        public override void Init(TerrainInformation Information, VectorI3 Position)
        {
            base.Init(Information, Position);

            if (PoolContainer == null)
            {
                PoolContainer = PoolManager.Pool.GetPool("PoolBytesArray");
            }

            VoxelCount = Informations.VoxelPerChunkX * Informations.VoxelPerChunkY * Informations.VoxelPerChunkZ;

            if (Datas == null)
            {
                // Allocated only when absent, so a reused instance keeps the slot count from its
                // first Init.
                Datas = new PoolBytesArray[Information.ChunkCount];
            }
        }

        public override void Clear()
        {
            // Closes each chunk array that exists and empties its slot, so a later non-zero
            // SetByte draws a fresh one from the pool.
            for (int n = 0; n < Informations.ChunkCount; n++)
            {
                if (Datas[n] != null)
                {
                    Datas[n].Close();
                    Datas[n] = null;
                }
            }

            base.Clear();
        }

        public override byte GetByteAndFloat(int x, int y, int z, ref byte Type, ref float Volume)
        {
            // Chunk index is (x / VoxelPerChunkX) * ChunkCountY * ChunkCountZ + (y /
            // VoxelPerChunkY) * ChunkCountZ + z / VoxelPerChunkZ. With 16 voxels per chunk on each
            // axis and ChunkCountY = ChunkCountZ = 2, voxel (20, 5, 30) gives 1*4 + 0*2 + 1 = 5.
            int Id = x / Informations.VoxelPerChunkX * Informations.ChunkCountY * Informations.ChunkCountZ + y / Informations.VoxelPerChunkY * Informations.ChunkCountZ + z / Informations.VoxelPerChunkZ;

            if (Datas[Id] == null)
            {
                Type = 0;
                Volume = 0;
                return 0;
            }

            // The offset inside the chunk uses the remainders: for (20, 5, 30) with 16 per axis it
            // is 4*256 + 5*16 + 14 = 1118.
            int da = (x % Informations.VoxelPerChunkX) * Informations.VoxelPerChunkY * Informations.VoxelPerChunkZ
            + (y % Informations.VoxelPerChunkY) * Informations.VoxelPerChunkZ
            + (z % Informations.VoxelPerChunkZ);

            Type = Datas[Id].Types[da];

            if (Type != 0)
                Volume = 0.99f;
            else
                Volume = 0;
           
            return Type;
        }

        public override bool HasData(int DataId)
        {
            return Datas[DataId] != null;
        }

        public override byte GetByte(int x, int y, int z)
        {
            int Id = x / Informations.VoxelPerChunkX * Informations.ChunkCountY * Informations.ChunkCountZ + y / Informations.VoxelPerChunkY * Informations.ChunkCountZ + z / Informations.VoxelPerChunkZ;

            if (Datas[Id] == null)
            {
                return 0;
            }
            return Datas[Id].Types[
                    (x % Informations.VoxelPerChunkX) * Informations.VoxelPerChunkY * Informations.VoxelPerChunkZ
                    +
                    (y % Informations.VoxelPerChunkY) * Informations.VoxelPerChunkZ
                    +
                    (z % Informations.VoxelPerChunkZ)
                    ];
        }

		public override float GetFloat(int x, int y, int z)
		{
            // Volume comes from the type alone, matching what GetByteAndFloat reports.
            if (GetByte(x, y, z) == 0)
            {
                return 0;
            }
            
			return 0.99f;
		}

        public override void SetByte(int x, int y, int z, byte Value)
        {
            int Id = x / Informations.VoxelPerChunkX * Informations.ChunkCountY * Informations.ChunkCountZ + y / Informations.VoxelPerChunkY * Informations.ChunkCountZ + z / Informations.VoxelPerChunkZ;
            // Writing 0 into a chunk with no array changes nothing that reads back, so no array is
            // taken from the pool.
            if(Datas[Id] == null)
            {
                if(Value == 0)
                {
                    return;
                }

                Datas[Id] = PoolContainer.GetData<PoolBytesArray>();
                Datas[Id].Init(VoxelCount);
            }

            Dirty = true;
            Datas[Id].Types[
                    (x % Informations.VoxelPerChunkX) * Informations.VoxelPerChunkY * Informations.VoxelPerChunkZ
                    +
                    (y % Informations.VoxelPerChunkY) * Informations.VoxelPerChunkZ
                    +
                    (z % Informations.VoxelPerChunkZ)
                    ] = Value;
        }

		public override void SetFloat(int x, int y, int z, float Value)
		{
            return;
		}

        public override bool HasVolume(int x, int y, int z, float MinVolume)
		{
            return GetByte(x, y, z) != 0;
		}


        /// <summary>
        /// Output is VoxelCountX * VoxelCountY * VoxelCountZ bytes, with empty chunks written as
        /// zeros.
        /// </summary>
        public override void Save(BinaryWriter Stream)
        {
            for (int x = 0; x < Informations.VoxelCountX; x++)
            {
                for (int y = 0; y < Informations.VoxelCountY; y++)
                {
                    for (int z = 0; z < Informations.VoxelCountZ; z++)
                    {
                        Stream.Write((byte)GetByte(x, y, z));
                    }
                }
            }

        }

        public override void Read(BinaryReader Stream)
        {

            for (int x = 0; x < Informations.VoxelCountX; x++)
            {
                for (int y = 0; y < Informations.VoxelCountY; y++)
                {
                    for (int z = 0; z < Informations.VoxelCountZ; z++)
                    {
                        SetByte(x, y, z, Stream.ReadByte());
                    }
                }
            }
        }
    }
}
