/*
 * Base class for one block of voxel terrain, addressed by its grid Position and sized by the
 * TerrainInformation voxel counts. The byte, int and float accessors are virtual and return 0 or
 * do nothing here, so a subclass must override them to store anything; the U-suffixed variants
 * wrap them with a bounds check. Named custom layers (ICustomTerrainData) can be attached, and
 * they are saved and read after the block's own data, each behind a header that lets an unknown
 * layer be skipped. Init sets the information and world offsets the size and position accessors
 * rely on, and Clear resets the block through its IPoolable override.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

namespace TerrainEngine
{
	public class TerrainDatas:IPoolable
	{
        public ushort UID;// UID that identify this datas

        public TerrainInformation Informations;

		public VectorI3 Position;

        /// <summary>
        /// These read through Informations, which Init sets.
        /// </summary>
        public int VoxelCountX { get { return Informations.VoxelCountX; } }
        public int VoxelCountY { get { return Informations.VoxelCountY; } }
        public int VoxelCountZ { get { return Informations.VoxelCountZ; } }

		public bool Dirty;
		public int RefCount;
        public byte[] CompressedData;

        public int WorldX;
        public int WorldY;
        public int WorldZ;

		public virtual void Init(TerrainInformation Informations,VectorI3 Position)
		{
            this.Informations = Informations;
			this.Position = Position;
			this.Dirty = false;

            // The world origin in voxels is grid position times block size; e.g. Position (2,0,-1)
            // with 16x32x16 voxels gives (32,0,-16).
            this.WorldX = Position.x * Informations.VoxelCountX;
            this.WorldY = Position.y * Informations.VoxelCountY;
            this.WorldZ = Position.z * Informations.VoxelCountZ;
		}

        public virtual bool HasData(int DataId)
        {
            return true;
        }

        /// <summary>
        /// Valid coordinates run from 0 to count-1 on each axis; with 16 voxels on x, 15 passes
        /// while 16 and -1 fail.
        /// </summary>
        public bool IsValid(int x, int y, int z)
        {
            if (x >= VoxelCountX || x < 0 || y >= VoxelCountY || y < 0 || z >= VoxelCountZ || z < 0)
            {
                return false;
            }
            return true;
        }


        public bool IsValidX(int x)
        {
            if (x > -1 && x < VoxelCountX)
            {
                return true;
            }
            return false;
        }
        public bool IsValidY(int y)
        {
            if (y > -1 && y < VoxelCountY)
            {
                return true;
            }
            return false;
        }
        public bool IsValidZ(int z)
        {
            if (z > -1 && z < VoxelCountZ)
            {
                return true;
            }
            return false;
        }

        public virtual bool IsValidChunk(int x, int y, int z)
        {
            return true;
        }

        public virtual bool IsValidChunk(int ChunkId)
        {
            return true;
        }

        public virtual int GetChunkId(int x, int y, int z)
        {
            return 0;
        }

        /// <summary>
        /// Returns the same byte it stores in Type, so callers can use either.
        /// </summary>
        public virtual byte GetByteAndFloat(int x, int y, int z, ref byte Type, ref float Volume)
        {
            Type = GetByte(x, y, z);
            Volume = GetFloat(x, y, z);

            return Type;
        }

		public virtual void Reset(byte DefaultType)
		{
			
		}

        public virtual Vector3 Size()
        {
            return new Vector3((float)Informations.VoxelCountX, (float)Informations.VoxelCountY, (float)Informations.VoxelCountZ);
        }

        /// <summary>
        /// Custom layers are cleared but stay registered in Customs; Informations, Position and the
        /// world offsets stay as they were until the next Init.
        /// </summary>
        public override void Clear()
        {
            CompressedData = null;
            RefCount = 0;
            Dirty = false;

            if (Customs != null)
            {
                foreach (KeyValuePair<string, ICustomTerrainData> Pair in Customs)
                {
                    Pair.Value.Clear();
                }
            }
        }

        /// <summary>
        /// Writes the array with its [0,0,0] at (x,y,z), skipping cells equal to BlockManager.None
        /// so they keep their current contents, and gives each written cell volume 1. It calls the
        /// unchecked setters, so the caller keeps the whole range inside the block.
        /// </summary>
        public virtual void Set(int x, int y, int z, byte[, ,] Data)
        {
            for (int px = 0; px < Data.GetLength(0); px++)
            {
                for (int py = 0; py < Data.GetLength(1); py++)
                {
                    for (int pz = 0; pz < Data.GetLength(2); pz++)
                    {
                        if (Data[px, py, pz] != BlockManager.None)
                        {
                            SetByte(px + x, py + y, pz + z, Data[px, py, pz]);
                            SetFloat(px + x, py + y, pz + z, 1f);
                        }
                    }
                }
            }
        }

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

        public virtual void SetByte(int x, int y, int z, byte Value)
        {
        }

        public virtual void SetInt(int x, int y, int z, int Value)
        {

        }

		public virtual void SetFloat(int x, int y, int z, float Value)
        {
        }

        public virtual void SetByteAndFloat(int x, int y, int z, byte Type, float Value)
        {
            SetByte(x, y, z, Type);
            SetFloat(x, y, z, Value);
        }

        public virtual bool HasVolume(int x, int y, int z, float MinVolume)
		{
			return false;
		}

		public float GetFloat(VectorI3 p)
		{
			return GetFloat(p.x, p.y, p.z);
		}

		/// <summary>
		/// Out-of-range coordinates read as 0 instead of reaching the subclass storage; the other
		/// U-suffixed getters below follow the same rule.
		/// </summary>
		public virtual byte GetByteU(int x, int y, int z)
		{
            if (!IsValid(x,y,z))
            {
                return 0;
            }
            return GetByte(x, y, z);
		}


        public virtual int GetIntU(int x, int y, int z)
        {
            if (!IsValid(x, y, z))
            {
                return 0;
            }
            return GetInt(x, y, z);
        }

		public virtual float GetFloatU(int x, int y, int z)
		{
            if (!IsValid(x, y, z))
            {
                return 0;
            }
            return GetFloat(x, y, z);
		}

        /// <summary>
        /// Outside the block both outputs are set to 0, matching GetByteU and GetFloatU.
        /// </summary>
        public virtual void GetByteAndFloatU(int x, int y, int z, ref byte Type, ref float Volume)
        {
            if (!IsValid(x, y, z))
            {
                Type = 0;
                Volume = 0;
            }
            else
            {
                GetByteAndFloat(x, y, z, ref Type, ref Volume);
            }
        }

        /// <summary>
        /// Out-of-range writes are dropped without notice, here and in the other U-suffixed
        /// setters.
        /// </summary>
        public virtual void SetByteU(int x, int y, int z, byte Value)
        {
            if (!IsValid(x, y, z))
            {
                return;
            }
            SetByte(x, y, z, Value);
        }


        public virtual void SetIntU(int x, int y, int z, int Value)
        {
            if (!IsValid(x, y, z))
            {
                return;
            }
            SetInt(x, y, z, Value);
        }

		public virtual void SetFloatU(int x, int y, int z, float Value)
		{
            if (!IsValid(x, y, z))
            {
                return;
            }
            SetFloat(x, y, z, Value);
		}

        /// <summary>
        /// Returns the grid position, not world voxels; GetWorldPosition gives the voxel origin.
        /// </summary>
        public virtual Vector3 GetPosition()
        {
            return Position;
        }

        public virtual Vector3 GetWorldPosition()
        {
            return new Vector3(WorldX, WorldY, WorldZ);
        }

        public virtual TerrainInformation GetInformation()
        {
            return Informations;
        }

        /// <summary>
        /// Adds the block's world origin to a local coordinate; e.g. WorldX 32 and x 5 give 37.
        /// </summary>
        public virtual int GetWorldX(int x)
        {
            return WorldX +  x;
        }

        public virtual int GetWorldY(int y)
        {
            return WorldY + y;
        }

        public virtual int GetWorldZ(int z)
        {
            return WorldZ + z;
        }

        public virtual void SetDirty(bool Value)
        {
            Dirty = Value;
        }

        /// <summary>
        /// A block counts as dirty if it or any custom layer is dirty. Customs may have been set to
        /// null by FlattenByteDatas.ApplyTo, in which case only the block flag is checked.
        /// </summary>
        public virtual bool IsDirty()
        {
            if (Dirty) { return true; }

            if (Customs != null)
            {
                foreach (KeyValuePair<string, ICustomTerrainData> Pair in Customs)
                {
                    if (Pair.Value.IsDirty)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public Dictionary<string,ICustomTerrainData> Customs = new Dictionary<string, ICustomTerrainData>();

        /// <summary>
        /// Layout: a version byte 1, the block's own Save output, a one-byte layer count, then per
        /// layer its name string, an Int32 byte length, its UID and that many payload bytes;
        /// ReadData reads the same order back. Because the count is one byte, the layout holds at
        /// most 255 layers.
        /// </summary>
        public void SaveData(BinaryWriter Stream)
        {
            Stream.Write((byte)1);

            //Save the original terrain ( Terrain of the terrain manager )
            Save(Stream);

            //Save the customs datas
            Stream.Write((byte)Customs.Count);

            long Pos = 0;
            long Length = 0;
            // One scratch stream serves every layer: its Position is rewound before each Save and
            // Length is taken from where writing stopped, so bytes left from a longer earlier
            // layer are never copied.
            using (MemoryStream CustomStream = new MemoryStream())
            {
                using (BinaryWriter K = new BinaryWriter(CustomStream))
                {
                    foreach (KeyValuePair<String, ICustomTerrainData> De in Customs)
                    {
                        CustomStream.Position = 0;
                        De.Value.Save(K);

                        Length = CustomStream.Position;
                        

                        Stream.Write(De.Key);
                        Stream.Write((Int32)Length);
                        Stream.Write(De.Value.UID);

                        CustomStream.Position = 0;

                        for (Pos = 0; Pos < Length; Pos++)
                        {
                            Stream.Write((Byte)CustomStream.ReadByte());
                        }
                    }
                }
            }

            // Only the block flag is cleared here; the custom layers' IsDirty is not touched.
            Dirty = false;
        }

        //Read custom datas
        public void ReadData(BinaryReader Stream)
        {
            // Reads the version byte and discards it without checking its value.
            Stream.ReadByte();

            Read(Stream);

            int CustomDatasCount = Stream.ReadByte();

            long Size = 0;
            byte UID = 0;
            // For a known name the layer's Read must consume exactly Size bytes, because the next
            // header is read from wherever it stops. An unknown name is skipped by moving the
            // stream Size bytes ahead, which needs a seekable base stream.
            for (int n = 0; n < CustomDatasCount; n++)
            {
                string Name = Stream.ReadString();
                Size = Stream.ReadInt32();
                UID = Stream.ReadByte();

                GeneralLog.Log("Reading:" + Name + ",Size:" + Size + ",Remain:" + (Stream.BaseStream.Length - Stream.BaseStream.Position) + ",ProcessorID:" + UID);

                ICustomTerrainData Data = GetCustomData<ICustomTerrainData>(Name);

                if(Data != null)
                {
                    // The UID stored in the file replaces the one the layer had before.
                    Data.UID = UID;
                    Data.Read(Stream);
                }
                else
                {
                    GeneralLog.LogError("i :" + n +", Invalid Custom Data : " + Name + ",Skipping bytes:" + Size + ",Position:" + Stream.BaseStream.Position);
                    Stream.BaseStream.Position += Size;
                }
            }

            Dirty = false;
        }
		

		public virtual void Save(BinaryWriter Writer)
		{

		}

		public virtual void Read(BinaryReader Reader)
		{

		}

        //add a custom datas
        //name must be unique
        public virtual bool RegisterCustomData(string Name, ICustomTerrainData Data)
        {
            // Init(this) runs before the duplicate check, so data rejected for a taken name has
            // still been bound to this block. In that case the layer already registered under the
            // name is kept and false is returned.
            Data.Init(this);

            if (!Customs.ContainsKey(Name))
            {
                Customs.Add(Name, Data);
            }
            else
            {
                return false;
            }

            return true;
        }

        //Get a custom datas
        public virtual T GetCustomData<T> (string Name) where T:ICustomTerrainData
        {
            ICustomTerrainData Data = null;
            // Gives null when no layer has this name or the layer is not a T.
            Customs.TryGetValue(Name,out Data);
           
            return Data as T;
        }

        //Get a custom datas by it's TerrainDataByte id
        public virtual T GetCustomDataByID<T>(byte ProcessorID) where T:ICustomTerrainData
        {
            // Returns the first layer whose UID matches, in dictionary enumeration order, or null
            // when none does.
            foreach (KeyValuePair<String,ICustomTerrainData> Se in Customs)
            {
                if (Se.Value.UID == ProcessorID)
                {
                    return Se.Value as T;
                }
            }

            return null;
        }
	}
}
