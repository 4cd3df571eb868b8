/*
 * Holds the XML-serializable settings of a terrain (name, seed, scale, data format, voxels per
 * chunk, chunks per block) and derives every size and coordinate conversion from them. A chunk is
 * VoxelPerChunk voxels per axis, and its size is that count plus ChunkSizeOffset, times Scale. A
 * block is ChunkCount chunks per axis, so block size is chunk size times chunk count. The block
 * and chunk lookups round negative coordinates down to the lower cell, while the voxel snapping
 * methods round toward zero. GetData hands out pooled voxel storage of the configured DataType,
 * counts one reference on it and raises OnDataCreate, all under a lock on this instance.
 */
using System;
using UnityEngine;
using System.Xml.Serialization;

namespace TerrainEngine
{

    [Serializable]
    public class TerrainInformation
    {
        /// <summary>
        /// Signature of OnDataCreate, which GetData raises with each newly initialised data object.
        /// </summary>
        public delegate void OnDataCreateDelegate(TerrainDatas Data);



        public bool LoadEnabled = false;
        public bool SaveEnabled = false;

        public string Name = "New Terrain";
        public string FolderName = "New Folder";
        public DateTime CreatedTime = DateTime.Now;
        public TerrainDataType DataType = TerrainDataType.OPTIMIZED_BYTE;
        public CompressionModes CompressionMode = CompressionModes.BEST_COMPRESSION;
        public string Seed = "0";

        /// <summary>
        /// Not serialized and not set here; ChunkBounds reads it.
        /// </summary>
        [NonSerialized]
        public Vector3 ChunkSize;

        /// <summary>
        /// Cache for IntSeed; a value at or below zero means it has not been computed yet.
        /// </summary>
        private int _Seed = -1;

        public int IntSeed
        {
            get
            {
                // The integer is derived from the Seed string's hash on the first read, and adding
                // 1 keeps it above zero. Later reads return the cache, so a change to Seed after
                // that read is not picked up.
                if (_Seed <= 0)
                {
                    _Seed = Math.Abs(Seed.GetHashCode()) + 1;
                }
                return _Seed;
            }
        }
        public float Scale = 1f;
        public int WorldGroundLevel = 1000;
        public Vector3 MinRange = new Vector3(-1, -1, -1);
        public Vector3 MaxRange = new Vector3(1, 1, 1);

        /// <summary>
        /// Voxels along each axis of one chunk; these also divide voxel coordinates in
        /// GetDataFlatten and GetVoxelFlatten.
        /// </summary>
        public int VoxelPerChunkX = 16;
        public int VoxelPerChunkY = 16;
        public int VoxelPerChunkZ = 16;


        /// <summary>
        /// Chunks along each axis of one block; multiplied by VoxelPerChunk they give the voxels of
        /// a block (VoxelCountX and so on).
        /// </summary>
        public int ChunkCountX = 4;
        public int ChunkCountY = 4;
        public int ChunkCountZ = 4;
        public int ChunkCount
        {
            get
            {
                return ChunkCountX * ChunkCountY * ChunkCountZ;
            }
        }
        public int BlockCount
        {
            get
            {
                // Counts block cells from MinRange to MaxRange on each axis, both ends included;
                // the defaults -1 and 1 give 3 * 3 * 3 = 27.
                return (int)(
                  (Mathf.Abs(MinRange.x) + MaxRange.x + 1) *
                  (Mathf.Abs(MinRange.y) + MaxRange.y + 1) *
                  (Mathf.Abs(MinRange.z) + MaxRange.z + 1));
            }
        }

        public int VoxelCountX
        {
            get { return VoxelPerChunkX * ChunkCountX; }
        }
        public int VoxelCountY
        {
            get { return VoxelPerChunkY * ChunkCountY; }
        }
        public int VoxelCountZ
        {
            get { return VoxelPerChunkZ * ChunkCountZ; }
        }

        public int TotalVoxels
        {
            get { return (VoxelCountX * VoxelCountY * VoxelCountZ); }
        }

        /// <summary>
        /// Extra voxel units added to each chunk's size before scaling; while it is zero, VoxelSize
        /// equals Scale.
        /// </summary>
        [NonSerialized]
        public Vector3 ChunkSizeOffset = new Vector3(0, 0, 0);

        public float VoxelSizeX
        {
            get
            {
                // Float division of chunk size by voxel count: the defaults give (16 + 0) * 1 / 16
                // = 1.
                return ChunkSizeX / VoxelPerChunkX;
            }
        }
        public float VoxelSizeY { get { return ChunkSizeY / VoxelPerChunkY; } }
        public float VoxelSizeZ { get { return ChunkSizeZ / VoxelPerChunkZ; } }

        /// <summary>
        /// Defaults: (16 + 0) * 1 = 16 units, so BlockSizeX is 16 * 4 = 64.
        /// </summary>
        public float ChunkSizeX { get { return (VoxelPerChunkX + ChunkSizeOffset.x) * Scale; } }
        public float ChunkSizeY { get { return (VoxelPerChunkY + ChunkSizeOffset.y) * Scale; } }
        public float ChunkSizeZ { get { return (VoxelPerChunkZ + ChunkSizeOffset.z) * Scale; } }

        public float BlockSizeX { get { return ChunkSizeX * ChunkCountX; } }
        public float BlockSizeY { get { return ChunkSizeY * ChunkCountY; } }
        public float BlockSizeZ { get { return ChunkSizeZ * ChunkCountZ; } }

        /// <summary>
        /// Box from the origin to ChunkSize, centred at its half.
        /// </summary>
        public Bounds ChunkBounds { get { return new Bounds(ChunkSize * .5f, ChunkSize); } }

        public float MaxBlockSize { get { return Mathf.Max(Mathf.Max(BlockSizeX, BlockSizeY), BlockSizeZ); } }


        /*
         * return Position into Integer Position 
         */
        public Vector3 GetStrictVoxelPosition(Vector3 WorldPosition)
        {
            // C# % keeps the dividend's sign, so subtracting the remainder snaps each axis toward
            // zero onto a multiple of Scale: with Scale 1, 2.7 gives 2 and -2.7 gives -2.
            float x = WorldPosition.x % (Scale);
            float y = WorldPosition.y % (Scale);
            float z = WorldPosition.z % (Scale);
            WorldPosition.x -= x;
            WorldPosition.y -= y;
            WorldPosition.z -= z;
            return WorldPosition;
        }

        /*
         * Return the block Position into World Position
         */
        public Vector3 GetBlockWorldPosition(VectorI3 LocalPosition)
        {
            // Lower corner of the block, index times block size: with 64-unit blocks, (-1, 0, 2)
            // maps to (-64, 0, 128).
            return new Vector3(LocalPosition.x * BlockSizeX, LocalPosition.y * BlockSizeY, LocalPosition.z * BlockSizeZ);
        }
        /*
         * Return the block position from World Position
         */
        public VectorI3 GetBlockFromWorldPosition(Vector3 WorldPosition)
        {
            // Integer division truncates toward zero, then 1 is taken off for negatives not on a
            // block boundary. Example with block size 64: x = -10 gives 0 - 1 = -1. An exact
            // negative multiple such as -64 gives -1.
            VectorI3 Position = ((VectorI3)WorldPosition);
            Position.x = (int)(Position.x / BlockSizeX);
            Position.y = (int)(Position.y / BlockSizeY);
            Position.z = (int)(Position.z / BlockSizeZ);

            Position.x -= WorldPosition.x < 0 && WorldPosition.x % BlockSizeX != 0 ? 1 : 0;
            Position.y -= WorldPosition.y < 0 && WorldPosition.y % BlockSizeY != 0 ? 1 : 0;
            Position.z -= WorldPosition.z < 0 && WorldPosition.z % BlockSizeZ != 0 ? 1 : 0;


            return Position;
        }

        public VectorI3 GetBlockFromVoxelPosition(VectorI3 VoxelPositon)
        {
            VectorI3 Original = VoxelPositon;
            // Same floor step in voxel units. Example with 64 voxels per block: -1 gives -1, and
            // -64 gives -1.
            VoxelPositon.x = VoxelPositon.x / VoxelCountX;
            VoxelPositon.y = VoxelPositon.y / VoxelCountY;
            VoxelPositon.z = VoxelPositon.z / VoxelCountZ;

            VoxelPositon.x -= Original.x < 0 && Original.x % VoxelCountX != 0 ? 1 : 0;
            VoxelPositon.y -= Original.y < 0 && Original.y % VoxelCountY != 0 ? 1 : 0;
            VoxelPositon.z -= Original.z < 0 && Original.z % VoxelCountZ != 0 ? 1 : 0;

            return VoxelPositon;
        }
        /*
         * Return the Middle position
         */
        public Vector3 GetBlockMiddlePosition(VectorI3 LocalPosition)
        {
            // Lower corner plus half a block on each axis: with 64-unit blocks, block (1, 0, 0)
            // gives (96, 32, 32).
            return new Vector3(LocalPosition.x * BlockSizeX, LocalPosition.y * BlockSizeY, LocalPosition.z * BlockSizeZ)
                + new Vector3(BlockSizeX / 2, BlockSizeY / 2, BlockSizeZ / 2);
        }

        public Vector3 GetVoxelWorldPosition(VectorI3 BlockPostion, int vx, int vy, int vz)
        {
            // The block's lower corner plus the voxel's offset inside that block.
            return GetBlockWorldPosition(BlockPostion) + GetVoxelWorldPosition(vx, vy, vz);
        }
        /*
         * Return the Voxel Position into World Space
         */
        public Vector3 GetVoxelWorldPosition(int x, int y, int z)
        {
            // Scale appears in both numerator and denominator and cancels, leaving index *
            // BlockSize / VoxelCount, which is index times VoxelSize. With the defaults, voxel 5
            // sits at 64 * 5 / 64 = 5.
            return new Vector3(
                (BlockSizeX * x * Scale) / (VoxelCountX * Scale),
                (BlockSizeY * y * Scale) / (VoxelCountY * Scale),
                (BlockSizeZ * z * Scale) / (VoxelCountZ * Scale)
                );
        }
        /*
         * Return True if chunk Position is valid
         */
        public bool IsValidChunkPositon(VectorI3 LocalPosition)
        {
            // A chunk index is valid only from 0 to ChunkCount - 1 on every axis; the default of 4
            // allows 0 to 3.
            if (LocalPosition.x < 0 || LocalPosition.x >= ChunkCountX)
                return false;
            if (LocalPosition.y < 0 || LocalPosition.y >= ChunkCountY)
                return false;
            if (LocalPosition.z < 0 || LocalPosition.z >= ChunkCountZ)
                return false;
            return true;
        }
        /*
         * Return ChunkPosition from WorldPosition
         */
        public VectorI3 GetChunkFromWorldPosition(Vector3 WorldPosition)
        {
            // Divides by chunk size, then steps one chunk lower on any axis that is negative and
            // not a multiple of the chunk size. This is the same floor rule as
            // GetBlockFromWorldPosition.
            VectorI3 Position = new VectorI3(WorldPosition.x / ChunkSizeX, WorldPosition.y / ChunkSizeY, WorldPosition.z / ChunkSizeZ);
            if (WorldPosition.x < 0 && WorldPosition.x % ChunkSizeX != 0)
                Position.x--;
            if (WorldPosition.y < 0 && WorldPosition.y % ChunkSizeY != 0)
                Position.y--;
            if (WorldPosition.z < 0 && WorldPosition.z % ChunkSizeZ != 0)
                Position.z--;
            return Position;
        }

        public Vector3 GetWorldVoxelPosition(Vector3 WorldPosition)
        {
            // Snaps to the Scale grid by truncating toward zero: with Scale 2, 5 becomes 2.5, then
            // 2, then 4, and -5 becomes -4.
            WorldPosition /= Scale;
            WorldPosition.x = (int)WorldPosition.x;
            WorldPosition.y = (int)WorldPosition.y;
            WorldPosition.z = (int)WorldPosition.z;
            WorldPosition *= Scale;
            return WorldPosition;
        }

        /// <summary>
        /// XmlIgnore keeps the delegate out of XML serialization; GetData invokes it when it is
        /// set.
        /// </summary>
        [XmlIgnore]
        public OnDataCreateDelegate OnDataCreate;

        public override string ToString()
        {
            // Multi-line summary of the main settings; the last line has no trailing newline.
            string Message = "TerrainInformations : \n";
            Message += "Name : " + Name + "\n";
            Message += "Seed : " + Seed + "\n";
            Message += "Scale : " + Scale + "\n";
            Message += "MinRange : " + MinRange + "\n";
            Message += "MaxRange : " + MaxRange + "\n";
            Message += "VoxelPerChunk : " + VoxelPerChunkX + "," + VoxelPerChunkY + "," + VoxelPerChunkZ + "\n";
            Message += "ChunkCount : " + ChunkCountX + "," + ChunkCountY + "," + ChunkCountZ;
            return Message;
        }

        /// <summary>
        /// Each call takes a pooled object of the DataType's class, initialises it for the block at
        /// Position and raises RefCount by one. TerrainWorldServer.AddVoxelsToClose gives that
        /// reference back, and UpdateClosingVoxels closes the data once the count reaches zero.
        /// </summary>
        public TerrainDatas GetData(VectorI3 Position)
        {
            TerrainDatas Data  = null;
            // Locking this instance serialises the pool access, Init and the OnDataCreate callback
            // across the server's worker threads.
            lock (this)
            {
               
                // Only these four DataType values pick a pool class; any other value leaves Data
                // null for the Init call below.
                switch (DataType)
                {
                    case TerrainDataType.BYTE_DATA:
                        Data = PoolManager.Pool.TerrainDatasPool.GetData<ByteTerrainDatas>();
                        break;
                    case TerrainDataType.OPTIMIZED_FLOAT:
                        Data = PoolManager.Pool.TerrainDatasPool.GetData<OptimizedFloatDatas>();
                        break;
                    case TerrainDataType.OPTIMIZED_SHORT:
                        Data = PoolManager.Pool.TerrainDatasPool.GetData<OptimizedShortDatas>();
                        break;
                    case TerrainDataType.OPTIMIZED_BYTE:
                        Data = PoolManager.Pool.TerrainDatasPool.GetData<OptimizedByteDatas>();
                        break;
                }
                Data.Init(this, Position);
                Data.RefCount++;

                if (OnDataCreate != null)
                    OnDataCreate(Data);
            }
            return Data;
        }



        public int GetDataFlatten(int x, int y, int z)
        {
            // Index of the chunk that holds block voxel (x, y, z), with z fastest. With 16 voxels
            // and 4 chunks per axis, (20, 5, 40) is chunk (1, 0, 2), giving 1 * 16 + 0 * 4 + 2 =
            // 18.
            return (x / VoxelPerChunkX) * ChunkCountY * ChunkCountZ + (y / VoxelPerChunkY) * ChunkCountZ + (z / VoxelPerChunkZ);
        }
        public int GetVoxelFlatten(int x, int y, int z)
        {
            // Index of the voxel inside its chunk, with z fastest: (20, 5, 40) gives 4 * 256 + 5 *
            // 16 + 8 = 1112, within 0 to 4095 for 16-voxel chunks.
            return (x % VoxelPerChunkX) * VoxelPerChunkY * VoxelPerChunkZ
                + (y % VoxelPerChunkY) * VoxelPerChunkZ + (z % VoxelPerChunkZ);
        }
    }
}
