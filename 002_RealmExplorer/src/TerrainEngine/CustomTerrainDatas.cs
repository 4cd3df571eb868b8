/*
 * Keeps per-voxel side data beside a terrain block's voxels, stored per chunk in ushort arrays
 * that are allocated only when a chunk first gets a nonzero value. The abstract base binds a layer
 * to its TerrainDatas through Init, gives zero defaults for typed access, and adds bounds-checked
 * U variants that route through Terrain.IsValid. CKDatas packs a type, texture and orientation
 * into each ushort, while DetailDatas packs a byte and a float quantised to one byte. Both recycle
 * chunk arrays through a static locked queue that Clear fills, and both save a one-byte flag per
 * chunk followed by its voxels. Init must run before Read, which fills the table Init sized.
 */
using System.IO;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
namespace TerrainEngine
{
    /// <summary>
    /// Base for an extra data layer of a block; subclasses override only the accessors they store,
    /// and the rest return zero or do nothing.
    /// </summary>
    public abstract class ICustomTerrainData
    {
        /// <summary>
        /// Set by Init; Informations, IsValid and the subclasses' chunk counts all read through it,
        /// so a layer cannot be used before Init.
        /// </summary>
        public TerrainDatas Terrain;
        public TerrainInformation Informations
        {
            get { return Terrain.Informations; }
        }
        /// <summary>
        /// Raised by the subclasses' setters when they write a voxel; nothing here clears it except
        /// SetDirty(false).
        /// </summary>
        public bool IsDirty;
        public byte UID;
        /// <summary>
        /// Called to start
        /// </summary>
        /// <param name="Terrain"></param>
        public virtual void Init(TerrainDatas Terrain)
        {
            this.Terrain = Terrain;
        }
        /// <summary>
        /// Load/Save datas
        /// </summary>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <param name="Z"></param>
        /// <returns>Datas</returns>
        public virtual byte GetByte(int x, int y, int z)
        {
            return 0;
        }
        public virtual int GetInt(int x, int y, int z)
        {
            return 0;
        }
        public virtual float GetFloat(int x, int y, int z)
        {
            return 0;
        }
        public virtual bool GetBool(int x, int y, int z)
        {
            return false;
        }

        public virtual void SetByte(int x, int y, int z, byte Value)
        {
        }
        public virtual void SetInt(int x, int y, int z, int Value)
        {
        }
        public virtual void SetFloat(int x, int y, int z, float Value)
        {
        }
        public virtual void SetBool(int x, int y, int z, bool Value)
        {
        }
        public virtual void SetByteIntFloat(int x, int y, int z, byte Byte, int Int, float Float)
        {
        }

        /// <summary>
        /// Check if values are valids.
        /// </summary>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <param name="Z"></param>
        /// <returns></returns>
        public virtual bool IsValid(int x, int y, int z)
        {
            return Terrain.IsValid(x, y, z);
        }

        /// <summary>
        /// Return values,If out of range return 0
        /// </summary>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <param name="Z"></param>
        /// <returns></returns>
        public virtual byte GetByteU(int x, int y, int z)
        {
            // Out-of-range reads give 0 and out-of-range writes are ignored, so callers near block
            // edges can use the U variants without their own bounds check.
            if (IsValid(x, y, z) == false)
                return 0;
            return GetByte(x, y, z);
        }
        public virtual int GetIntU(int x, int y, int z)
        {
            if (IsValid(x, y, z) == false)
                return 0;
            return GetInt(x, y, z);
        }
        public virtual float GetFloatU(int x, int y, int z)
        {
            if (IsValid(x, y, z) == false)
                return 0;
            return GetFloat(x, y, z);
        }
        public virtual void SetByteU(int x, int y, int z, byte Value)
        {
            if (IsValid(x, y, z) == false)
                return;
            SetByte(x, y, z, Value);
        }
        public virtual void SetIntU(int x, int y, int z, int Value)
        {
            if (IsValid(x, y, z) == false)
                return;
            SetInt(x, y, z, Value);
        }
        public virtual void SetFloatU(int x, int y, int z, float Value)
        {
            if (IsValid(x, y, z) == false)
                return;
            SetFloat(x, y, z, Value);
        }

        /// <summary>
        /// Get transform information
        /// </summary>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <param name="Z"></param>
        /// <returns></returns>
        public float GetScale(int x, int y, int z)
        {
            return 0;
        }
        public virtual float GetOrientation(int x, int y, int z)
        {
            return 0;
        }


        /// <summary>
        /// Set a value "Dirty" after modify
        /// </summary>
        /// <param name="Dirty"></param>

        public virtual void SetDirty(bool Dirty)
        {
            IsDirty = Dirty;
        }
    
        /// <summary>
        /// Save/Load datas
        /// </summary>
        /// <param name="Stream"></param>
        public virtual void Save(BinaryWriter Stream)
        {
        }
        public virtual void Read(BinaryReader Stream)
        {

        }

        /// <summary>
        /// Clear data before unloading
        /// </summary>
        public virtual void Clear()
        {

        }
    }
    public class CKDatas : ICustomTerrainData
    {
        
        #region Pool
        /// <summary>
        /// Shared by every CKDatas instance; arrays come back here from Clear zeroed, which
        /// SetValues depends on so that the other voxels of a newly taken chunk read as empty.
        /// </summary>
        static public Queue<ushort[]> PoolDatas = new Queue<ushort[]>();
        public static PoolInfo PoolContainer;
        /// <summary>
        /// Size is used only when the queue is empty; a queued array comes back at whatever length
        /// it was made with. The lock covers only the queue, so a new array is created outside it.
        /// </summary>
        public static ushort[] GetData(int Size)
        {
            lock (PoolDatas)
            {
                if (PoolDatas.Count != 0)
                    return PoolDatas.Dequeue();
            }
            return new ushort[Size];

        }
        #endregion
        /// <summary>
        /// Fetches the shared "ConstructionKitData" pool once, then sizes the layer, e.g. 16x16x16
        /// voxels per chunk gives VoxelCount 4096. On a reused instance the chunk table is kept and
        /// its entries set to null; arrays still in it are dropped, not queued, so Clear is what
        /// returns them to PoolDatas.
        /// </summary>
        public override void Init(TerrainDatas Terrain)
        {
            if (PoolContainer == null)
            {
                PoolContainer = PoolManager.Pool.GetPool("ConstructionKitData");
            }
           
            base.Init(Terrain);
            VoxelCount = Informations.VoxelPerChunkX * Informations.VoxelPerChunkY * Informations.VoxelPerChunkZ;
            if (CKChunks == null)
            {
                CKChunks = new ushort[Terrain.Informations.ChunkCount][];
            }
            else
                for (int i = Terrain.Informations.ChunkCount - 1; i >= 0; i--)
                    CKChunks[i] = null;
      
        }
        /// <summary>
        /// Each held chunk is zeroed and queued under the same lock, then its slot is nulled,
        /// leaving the layer entirely empty.
        /// </summary>
        public override void Clear()
        {
            for (int i = Terrain.Informations.ChunkCount - 1; i >= 0; i--)
            {
                var CKs = CKChunks[i];
                if (CKs != null)
                {
                    lock (PoolDatas)
                    {
                        for (int p = 0; p < VoxelCount; p++)
                            CKs[p] = 0;
                        PoolDatas.Enqueue(CKs);
                        CKChunks[i] = null;
                    }
                }
            }
        }
        /// <summary>
        /// One array per chunk, at the index GetValues computes, or null for a chunk that never
        /// received a nonzero type.
        /// </summary>
        public ushort[][] CKChunks;
        public int VoxelCount;

        /// <summary>
        /// Splits the coordinate into a chunk index and a voxel index inside it. Example with 16
        /// voxels per chunk side and ChunkCountY = ChunkCountZ = 4: voxel (17,3,40) lies in chunk
        /// (1,0,2), index 1*16 + 0 + 2 = 18, at local (1,3,8), index 1*256 + 3*16 + 8 = 312. A null
        /// chunk yields all three values as 0.
        /// </summary>
        public byte GetValues(int x, int y, int z, ref byte Type, ref byte Texture, ref byte Orientation)
        {
            int Data = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ + (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ + (z / Informations.VoxelPerChunkZ);
            if (CKChunks[Data] == null)
            {
                Type = Texture = Orientation = 0;
                return 0;
            }
            var Final = CKChunks[Data][(x % Informations.VoxelPerChunkX) * Informations.VoxelPerChunkY * Informations.VoxelPerChunkZ + (y % Informations.VoxelPerChunkY) * Informations.VoxelPerChunkZ + (z % Informations.VoxelPerChunkZ)];
            // Packing: bits 0-6 are Type, bits 7-13 are Texture and bits 14-15 are Orientation.
            // The shifts act on a uint, so the upper bits are dropped by the 25-bit right shift.
            Type = (byte)(((uint)Final << 25) >> 25);
            Texture = (byte)(((uint)Final << 18) >> 25);
            Orientation = (byte)(Final >> 14);
            return Type;
        }

        /// <summary>
        /// Writing Type 0 into a chunk with no array is skipped, so empty chunks stay unallocated;
        /// any other write takes an array from the pool. Type and Texture must stay within 0-127
        /// and Orientation within 0-3 to keep their bit fields apart. Example: Type 5, Texture 3,
        /// Orientation 2 packs to 32768 | 5 | 384 = 33157.
        /// </summary>
        public void SetValues(int x, int y, int z, byte Type, byte Texture, byte Orientation)
        {
            int Data = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ + (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ + (z / Informations.VoxelPerChunkZ);
            if (CKChunks[Data] == null)
            {
                if (Type == 0)
                    return;
                CKChunks[Data] = GetData(VoxelCount);
            }
            IsDirty = true;
            CKChunks[Data][(x % Informations.VoxelPerChunkX) * Informations.VoxelPerChunkY * Informations.VoxelPerChunkZ + (y % Informations.VoxelPerChunkY) * Informations.VoxelPerChunkZ + (z % Informations.VoxelPerChunkZ)] =
              (ushort)(Orientation << 14 | Type | Texture << 7);
        }
        /// <summary>
        /// Read-modify-write that keeps the other two fields. On a voxel of an unallocated chunk
        /// the read gives zeros, so SetTexture and SetOrientation there pass Type 0 and nothing is
        /// stored.
        /// </summary>
        public void SetType(int x, int y, int z, byte Type)
        {
            byte Texture = 0, Orientation = 0, Temp=0;
            GetValues(x, y, z, ref Temp, ref Texture, ref Orientation);
            SetValues(x, y, z, Type, Texture, Orientation);
        }
        public void SetTexture(int x, int y, int z, byte Texture)
        {
            byte Type = 0, Orientation = 0, Temp = 0;
            GetValues(x, y, z, ref Type, ref Temp, ref Orientation);
            SetValues(x, y, z, Type, Texture, Orientation);
        }
        public void SetOrientation(int x, int y, int z, byte Orientation)
        {
            byte Type = 0, Texture = 0, Temp = 0;
            GetValues(x, y, z, ref Type, ref Texture, ref Temp);
            SetValues(x, y, z, Type, Texture, Orientation);
        }

        public byte GetType(int x, int y, int z)
        {
            byte Type= 0, Texture = 0, Orientation = 0;
            GetValues(x, y, z, ref Type, ref Texture, ref Orientation);
            return Type;
        }
        public byte GetTexture(int x, int y, int z)
        {
            byte Type = 0, Texture = 0, Orientation = 0;
            GetValues(x, y, z, ref Type, ref Texture, ref Orientation);
            return Texture;
        }
        public byte GetOrientation(int x, int y, int z)
        {
            byte Type = 0, Texture = 0, Orientation = 0;
            GetValues(x, y, z, ref Type, ref Texture, ref Orientation);
            return Orientation;
        }
        /// <summary>
        /// A voxel counts as filled when its 7-bit type is nonzero, whatever its texture or
        /// orientation.
        /// </summary>
        public bool HasVolume(int x, int y, int z)
        {
            return GetType(x, y, z) != 0;
 
        }

        /// <summary>
        /// Format per chunk, in ChunkCount order: byte 1 followed by VoxelCount ushorts, or byte 0
        /// for a chunk that is null or all zero. An allocated chunk that became all zero is written
        /// as 0 and so is not filled on Read. IsDirty is left as it is.
        /// </summary>
        public override void Save(BinaryWriter Stream)
        {
            for (int i = 0; i < Terrain.Informations.ChunkCount; i++)
            {
                bool NotEmpty = false;
                ushort[] CKs = CKChunks[i];
                if (CKs != null)
                    for (int p = 0; p < VoxelCount; p++)
                        if (CKs[p] != 0)
                        {
                            NotEmpty = true;
                            break;
                        }
                if (NotEmpty)
                {
                    Stream.Write((byte)1);

                    for (int p = 0; p < VoxelCount; p++)
                        Stream.Write(CKs[p]);
                }
                else
                    Stream.Write((byte)0);
            }
        }
        /// <summary>
        /// Mirrors Save and expects the same ChunkCount and VoxelCount as when written. Flagged
        /// chunks take an array from the pool and are filled; chunks flagged 0 leave their slot as
        /// Init or earlier use left it.
        /// </summary>
        public override void Read(BinaryReader Stream)
        {
            int p = 0;
            ushort[] CKs=null;
            for (int i = 0; i < Terrain.Informations.ChunkCount; i++)
            {
                p = 0;
                byte NotEmpty = Stream.ReadByte();
                if (NotEmpty != 0)
                {
                    CKChunks[i] = CKs = GetData(VoxelCount);
                    for (; p < VoxelCount; p++)
                        CKs[p] = Stream.ReadUInt16();
                }
            }
        }
    }

    public class DetailDatas : ICustomTerrainData
    {
        #region Pool
        /// <summary>
        /// Upper bound of the float channel; floats are clamped to 0..MaxFloat and quantised to a
        /// byte, giving 256 levels about 1.41 apart.
        /// </summary>
        public const float MaxFloat=360;
        static public Queue<ushort[]> PoolDatas = new Queue<ushort[]>();
        public static PoolInfo PoolContainer;
        /// <summary>
        /// Same queue scheme as CKDatas, with each outcome counted on the "DetailDatas" pool:
        /// DequeueData when an array is reused, CreatedData when one is made. PoolContainer must
        /// have been set by an Init before the first call.
        /// </summary>
        public static ushort[] GetData(int Size)
        {
            lock (PoolDatas)
            {
                if (PoolDatas.Count != 0)
                {
                    PoolContainer.DequeueData++;
                    return PoolDatas.Dequeue();
                }
            }
            PoolContainer.CreatedData++;
            return new ushort[Size];
        }
        /// <summary>
        /// Zeroes the array before queuing it, so a chunk taken later starts empty.
        /// </summary>
        public static void CloseData(ushort[] Array)
        {
            for (int i = 0; i < Array.Length; i++)
                Array[i] = 0;
            lock (PoolDatas)
                PoolDatas.Enqueue(Array);
            PoolContainer.EnqueueData++;
        }
        #endregion

        public int VoxelCount;
        /// <summary>
        /// Per chunk, the high byte of each ushort holds the byte channel and the low byte the
        /// quantised float; null for a chunk never written with a nonzero value. Chunk and voxel
        /// indexes come from Informations.GetDataFlatten and GetVoxelFlatten.
        /// </summary>
        public ushort[][] DDatas;

        public override void Init(TerrainDatas Terrain)
        {
            if (PoolContainer == null)
            {
                PoolContainer = PoolManager.Pool.GetPool("DetailDatas");
            }
           
            base.Init(Terrain);
            VoxelCount = Informations.VoxelPerChunkX * Informations.VoxelPerChunkY * Informations.VoxelPerChunkZ;
            if (DDatas == null)
            {
                DDatas = new ushort[Terrain.Informations.ChunkCount][];
            }
            else
                for (int i = Informations.ChunkCount - 1; i >= 0; i--)
                    DDatas[i] = null;
        }
        /// <summary>
        /// Walks the whole DDatas array rather than ChunkCount entries, returning every allocated
        /// chunk to the pool.
        /// </summary>
        public override void Clear()
        {
            for (int i = 0; i < DDatas.Length; i++)
            {
                if (DDatas[i] != null)
                {
                    CloseData(DDatas[i]);
                    DDatas[i] = null;
                }
            }
        }
        public ushort[] GetData(int x, int y, int z)
        {
            return DDatas[Informations.GetDataFlatten(x, y, z)];
        }
        public override byte GetByte(int x, int y, int z)
        {
            int Data = Informations.GetDataFlatten(x, y, z);
            if (DDatas[Data] == null)
                return 0;
            // The byte channel is the high byte of the stored ushort.
            return (byte)(DDatas[Data][Informations.GetVoxelFlatten(x, y, z)] >> 8);
        }

        public override void SetByte(int x, int y, int z, byte Value)
        {
            int Data = Informations.GetDataFlatten(x, y, z);
            if (DDatas[Data] == null)
            {
                if (Value == 0)
                    return;//Empty
                DDatas[Data] = GetData(VoxelCount);
            }
            int Voxel = Informations.GetVoxelFlatten(x, y, z);
            IsDirty = true;
            ushort Value1 = DDatas[Data][Voxel];
            // Keeps the low byte, so the float already stored survives. Example: stored 0x0040
            // with Value 3 becomes 0x0340.
            DDatas[Data][Voxel] = ((ushort)(Value << 8 | (byte)Value1));
        }
        public override float GetFloat(int x, int y, int z)
        {
            int Data = Informations.GetDataFlatten(x, y, z);
            if (DDatas[Data] == null)
                return 0;
            return ConvertFloat((byte)DDatas[Data][Informations.GetVoxelFlatten(x, y, z)]);
        }

        public override void SetFloat(int x, int y, int z, float Value)
        {
            int Data = Informations.GetDataFlatten(x, y, z);
            if (DDatas[Data] == null)
            {
                if (Value == 0)
                    return;//Empty
                DDatas[Data] = GetData(VoxelCount);
            }
            // Clamping runs after the empty-chunk check, so a negative value still allocates the
            // chunk and then stores 0.
            Value = Mathf.Clamp(Value, 0, MaxFloat);
            IsDirty = true;
            int Voxel = Informations.GetVoxelFlatten(x, y, z);
            ushort Value1 = DDatas[Data][Voxel];
            // Keeps the high byte and replaces the low one. Example: 180 becomes (180/360)*255 =
            // 127.5, cast to 127, which reads back as 127/255*360, about 179.29.
            DDatas[Data][Voxel] = ((ushort)((Value1 & 0xFF00) | ConvertFloat(Value)));
        }

       

        /// <summary>
        /// Writes both channels at once; Int is not stored. Whether an unallocated chunk is
        /// allocated depends on Byte alone, so a nonzero Float with Byte 0 there is dropped.
        /// </summary>
        public override void SetByteIntFloat(int x, int y, int z, byte Byte, int Int, float Float)
        {
            int Data = Informations.GetDataFlatten(x, y, z);
            ushort[] Vs = DDatas[Data];
            if (Vs == null)
            {
                if (Byte == 0)
                    return;//Empty
                Vs = DDatas[Data] = GetData(VoxelCount);
            }
            IsDirty = true;
            Float = Mathf.Clamp(Float, 0, MaxFloat);
            DDatas[Data][Informations.GetVoxelFlatten(x, y, z)] = ((ushort)(Byte << 8 | ConvertFloat(Float)));
        }
        /// <summary>
        /// Orientation is the float channel, read back at the byte's precision.
        /// </summary>
        public override float GetOrientation(int x, int y, int z)
        {
            return GetFloat(x, y, z);
        }

        /// <summary>
        /// Same format as CKDatas.Save: flag byte 1 followed by VoxelCount ushorts for a chunk
        /// holding a nonzero value, otherwise flag 0.
        /// </summary>
        public override void Save(BinaryWriter Stream)
        {
            {
                int i = 0;
                for (; i < Terrain.Informations.ChunkCount; i++)
                {
                    bool NotEmpty = false;
                    ushort[] DDs = DDatas[i];
                    if (DDs != null)
                        for (int p = 0; p < VoxelCount; p++)
                            if (DDs[p] != 0)
                            {
                                NotEmpty = true;
                                break;
                            }

                    if (NotEmpty)
                    {
                        Stream.Write((byte)1);
                        for (int p = 0; p < VoxelCount; p++)
                            Stream.Write(DDs[p]);
                    }
                    else
                        Stream.Write((byte)0);
                }
            }
        }
        /// <summary>
        /// Mirrors Save; the ChunkCount and VoxelCount set by Init must match the writer's.
        /// </summary>
        public override void Read(BinaryReader Stream)
        {
            int p=0;
            ushort[] DDs = null;
            for (int i = 0; i < Terrain.Informations.ChunkCount; i++)
            {
                if (Stream.ReadByte() != 0)
                {
                    DDatas[i] = DDs = GetData(VoxelCount);
                    for (p = 0; p < VoxelCount; p++)
                        DDs[p] = Stream.ReadUInt16();
                }
            }
        }
        /// <summary>
        /// Maps 0..255 back onto 0..MaxFloat, e.g. 255 to 360 and 64 to about 90.35.
        /// </summary>
        public static float ConvertFloat(byte Value)
        {
            return (Value / 255.0f) * MaxFloat;
        }
        /// <summary>
        /// Scales to 0..255 and truncates toward zero, with 360 giving exactly 255; callers clamp
        /// first, since values outside 0..MaxFloat do not fit the byte.
        /// </summary>
        public static byte ConvertFloat(float Value)
        {
            return (byte)((Value / MaxFloat) * 255);
        }
    }
}
