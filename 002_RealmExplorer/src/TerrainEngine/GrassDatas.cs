/*
 * Keeps grass per voxel as a grass Id plus a one-byte orientation, split into per-chunk arrays
 * that exist only once a chunk gets a non-zero Id. Chunk arrays come from and return to a static
 * queue shared by all instances under a lock, with counts kept on the "GrassData" pool entry.
 * Coordinates map to a chunk slot and an offset the same way as in ByteTerrainDatas. Orientation
 * is packed from a 0 to 360 float into a byte on write and expanded back on read, so stored angles
 * lose precision. Save and Read use a sparse format that skips orientation for empty voxels.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace TerrainEngine
{
    public class GrassDatas:ICustomTerrainData
    {
        /// <summary>
        /// Top of the orientation range: 360 packs to byte 255.
        /// </summary>
        public const float MaxFloat = 360;

        public static PoolInfo PoolContainer;

        /// <summary>
        /// Shared across all GrassDatas instances; every access to it is inside lock(ArrayPool).
        /// </summary>
        public static Queue<GrassData[]> ArrayPool = new Queue<GrassData[]>();

        //custom terrain data for grasses
        public GrassData[][] BDatas;
        public int VoxelCount;

        /// <summary>
        /// Reuses a queued array when one is available; otherwise allocates a new one of Size
        /// elements. The pool counters record which of the two happened.
        /// </summary>
        public static GrassData[] GetArray(int Size)
        {
            GrassData[] Result = null;

            lock (ArrayPool)
            {
                if (ArrayPool.Count > 0)
                {
                    PoolContainer.DequeueData++;
                    Result = ArrayPool.Dequeue();
                }
            }

            if (Result == null)
            {
                PoolContainer.CreatedData++;
                Result = new GrassData[Size];
            }

            return Result;
        }
        public static void CloseArray(GrassData[] Array)
        {
            // Resets every element so that a reused array reads back as empty grass.
            for (int i = 0; i < Array.Length; i++)
            {
                Array[i].Id = 0;
                Array[i].Orientation = 0;
            }

            lock (ArrayPool)
            {
                ArrayPool.Enqueue(Array);
            }
            PoolContainer.EnqueueData++;
        }

        public override void Init(TerrainDatas Terrain)
        {
            // The pool entry is fetched before base.Init and kept in a static shared by all
            // instances.
            if (PoolContainer == null)
            {
                PoolContainer = PoolManager.Pool.GetPool("GrassData");
            }

            base.Init(Terrain);

            VoxelCount = (Terrain.Informations.VoxelPerChunkX * Terrain.Informations.VoxelPerChunkY * Terrain.Informations.VoxelPerChunkZ);

            if (BDatas == null)
            {
                BDatas = new GrassData[Terrain.Informations.ChunkCount][];
            }
            else
            {
                // On reuse, every chunk slot is emptied so the terrain starts with no grass.
                for (int n = Informations.ChunkCount - 1; n >= 0; n--)
                {
                    BDatas[n] = null;
                }
            }
        }

        public override void Clear()
        {
            // Hands every chunk array that exists back to ArrayPool and empties its slot, so the
            // next non-zero write draws from the pool.
            for (int i = 0; i < BDatas.Length; i++)
            {
                if (BDatas[i] != null)
                {
                    CloseArray(BDatas[i]);
                    BDatas[i] = null;
                }
            }
        }

        public override byte GetByte(int x, int y, int z)
        {
            int Id = x / Informations.VoxelPerChunkX * Informations.ChunkCountY * Informations.ChunkCountZ + y / Informations.VoxelPerChunkY * Informations.ChunkCountZ + z / Informations.VoxelPerChunkZ;

            if (BDatas[Id] == null)
            {
                return 0;
            }
            return BDatas[Id][
                    (x % Informations.VoxelPerChunkX) * Informations.VoxelPerChunkY * Informations.VoxelPerChunkZ
                    +
                    (y % Informations.VoxelPerChunkY) * Informations.VoxelPerChunkZ
                    +
                    (z % Informations.VoxelPerChunkZ)
                    ].Id;
        }
        public override void SetByte(int x, int y, int z, byte Value)
        {
            int Id = x / Informations.VoxelPerChunkX * Informations.ChunkCountY * Informations.ChunkCountZ + y / Informations.VoxelPerChunkY * Informations.ChunkCountZ + z / Informations.VoxelPerChunkZ;
            // A zero Id written into a chunk with no array stores nothing, so no array is taken
            // for it.
            if(BDatas[Id] == null)
            {
                if(Value == 0)
                {
                    return;
                }
                BDatas[Id] = GetArray(VoxelCount);
            }
            IsDirty = true;
            BDatas[Id][
                    (x % Informations.VoxelPerChunkX) * Informations.VoxelPerChunkY * Informations.VoxelPerChunkZ
                    +
                    (y % Informations.VoxelPerChunkY) * Informations.VoxelPerChunkZ
                    +
                    (z % Informations.VoxelPerChunkZ)
                    ].Id = Value;
        }
        public override void SetFloat(int x, int y, int z, float Value)
        {
            int Id = x / Informations.VoxelPerChunkX * Informations.ChunkCountY * Informations.ChunkCountZ + y / Informations.VoxelPerChunkY * Informations.ChunkCountZ + z / Informations.VoxelPerChunkZ;

            // Orientation is kept only alongside grass, so when the chunk has no array the value
            // is dropped.
            if (BDatas[Id] == null)
            {
                return;
            }
            IsDirty = true;
            // Packs Value / 360 * 255 and truncates: 90 becomes 63.75, stored as 63.
            BDatas[Id][
                    (x % Informations.VoxelPerChunkX) * Informations.VoxelPerChunkY * Informations.VoxelPerChunkZ
                    +
                    (y % Informations.VoxelPerChunkY) * Informations.VoxelPerChunkZ
                    +
                    (z % Informations.VoxelPerChunkZ)
                    ].Orientation = (byte)((Value / MaxFloat) * byte.MaxValue);
        }

        /// <summary>
        /// Sets Id and orientation together with a single chunk and offset computation. A zero Byte
        /// on a chunk with no array returns before allocating.
        /// </summary>
        public override void SetByteIntFloat(int x, int y, int z, byte Byte, int Int, float Float)
        {
            int Id = x / Informations.VoxelPerChunkX * Informations.ChunkCountY * Informations.ChunkCountZ + y / Informations.VoxelPerChunkY * Informations.ChunkCountZ + z / Informations.VoxelPerChunkZ;
            GrassData[] Datas = BDatas[Id];
            if (Datas == null)
            {
                if (Byte == 0)
                {
                    return;
                }
                Datas = BDatas[Id] = GetArray(VoxelCount);
            }

            int DataID = 
                (x % Informations.VoxelPerChunkX) * Informations.VoxelPerChunkY * Informations.VoxelPerChunkZ
                +
                (y % Informations.VoxelPerChunkY) * Informations.VoxelPerChunkZ
                +
                (z % Informations.VoxelPerChunkZ);

            IsDirty = true;
            Datas[DataID].Id = Byte;
            Datas[DataID].Orientation = (byte)((Float / MaxFloat) * byte.MaxValue);
        }

        public override float GetFloat(int x, int y, int z)
        {
            int Id = x / Informations.VoxelPerChunkX * Informations.ChunkCountY * Informations.ChunkCountZ + y / Informations.VoxelPerChunkY * Informations.ChunkCountZ + z / Informations.VoxelPerChunkZ;

            if (BDatas[Id] == null)
            {
                return 0;
            }

            // Unpacks as byte / 255 * 360, so a stored 63 reads back as about 88.94, not 90.
            return
                ((float)BDatas[Id][
                    (x % Informations.VoxelPerChunkX) * Informations.VoxelPerChunkY * Informations.VoxelPerChunkZ
                    +
                    (y % Informations.VoxelPerChunkY) * Informations.VoxelPerChunkZ
                    +
                    (z % Informations.VoxelPerChunkZ)
                    ].Orientation

                    /

                    (float)byte.MaxValue) * MaxFloat;
        }
        /// <summary>
        /// Returns the whole chunk array holding the voxel, or null when that chunk has no grass.
        /// </summary>
        public GrassData[] GetData(int x, int y, int z)
        {
            return BDatas[x / Informations.VoxelPerChunkX * Informations.ChunkCountY * Informations.ChunkCountZ + y / Informations.VoxelPerChunkY * Informations.ChunkCountZ + z / Informations.VoxelPerChunkZ];
        }
        /// <summary>
        /// Per chunk it writes a bool, then, if the chunk has an array, VoxelCount Id values, each
        /// non-zero Id followed by its orientation byte. With one-byte Ids, as Read reads them, a
        /// 4096-voxel chunk with 10 grasses takes 1 + 4096 + 10 bytes.
        /// </summary>
        public override void Save(BinaryWriter Stream)
        {
            int n = 0;
            GrassData[] GD = null;
            for (int i = 0; i < Terrain.Informations.ChunkCount; i++)
            {
                GD = BDatas[i];
                if (GD != null)
                {
                    Stream.Write(true);
                    for (n = 0; n < VoxelCount; n++)
                    {
                        Stream.Write(GD[n].Id);
                        if (GD[n].Id != 0)
                        {
                            Stream.Write(GD[n].Orientation);
                        }
                    }
                }
                else
                {
                    Stream.Write(false);
                }
            }
        }

        public override void Read(BinaryReader Stream)
        {
            int n = 0;
            GrassData[] GD = null;
            for (int i = 0; i < Terrain.Informations.ChunkCount; i++)
            {
                // Chunks flagged false keep whatever their slot already holds.
                if (Stream.ReadBoolean() == true)
                {
                    BDatas[i] = GD = GetArray(VoxelCount);
                    for (n = 0; n < VoxelCount; n++)
                    {
                        GD[n].Id = Stream.ReadByte();
                        // Orientation was written only for non-zero Ids, so empty voxels keep the
                        // value the pooled array already holds.
                        if (GD[n].Id != 0)
                        {
                            GD[n].Orientation = Stream.ReadByte();
                        }
                    }
                }
            }
        }

        
    }
}
