/*
 * Stores terrain voxels in chunks, keeping a type byte and a full float volume for each voxel.
 * Chunk objects come from the shared "FloatDatas" pool, are created only on the first nonzero
 * write to a chunk, and are given back through Close when Clear runs. Informations.GetDataFlatten
 * picks the chunk for a coordinate and GetVoxelFlatten picks the voxel inside it. Volumes are
 * stored exactly as written, with no clamping or quantizing. Save and Read use one flag per chunk,
 * followed by byte and float pairs.
 */
using System;
using System.IO;

using UnityEngine;

using Artemis.Utils;

namespace TerrainEngine {
	public class OptimizedFloatDatas : TerrainDatas {
		#region Static
		
		/// <summary>
		/// Pool looked up once, on the first Init of any instance, and used for all chunk objects.
		/// </summary>
		public static PoolInfo PoolContainer;

		#endregion

		/// <summary>
		/// One pooled object per chunk; null means that chunk reads as type 0 and volume 0.
		/// </summary>
		public FloatDatas[] Datas;
		public int VoxelCount;

		public override void Init(TerrainInformation Information, VectorI3 Position) {
			if (PoolContainer == null) {
				PoolContainer = PoolManager.Pool.GetPool("FloatDatas");
			}
			base.Init(Information, Position);
			VoxelCount = Informations.VoxelPerChunkX * Informations.VoxelPerChunkY * Informations.VoxelPerChunkZ;
			if (Datas == null) {
				Datas = new FloatDatas[Information.ChunkCount];
			}
		}

		/// <summary>
		/// Close is called on each chunk before the slot is cleared, so no pooled object stays
		/// referenced here.
		/// </summary>
		public override void Clear() {
			for (int i = 0; i < Informations.ChunkCount; i++) {
				if (Datas[i] != null) {
					Datas[i].Close();
					Datas[i] = null;
				}
			}
			base.Clear();
		}

		public override byte GetByte(int x, int y, int z) {
			int Id = Informations.GetDataFlatten(x, y, z);
			if (Datas[Id] == null) {
				return 0;
			}
			return Datas[Id].Values[Informations.GetVoxelFlatten(x, y, z)].Type;
		}

		public override float GetFloat(int x, int y, int z) {
			int Id = Informations.GetDataFlatten(x, y, z);
			if (Datas[Id] == null) {
				return 0;
			}
			return Datas[Id].Values[Informations.GetVoxelFlatten(x, y, z)].Volume;
		}

        public override byte GetByteAndFloat(int x, int y, int z, ref byte Type, ref float Volume) {
            int Id = Informations.GetDataFlatten(x, y, z);
            if (Datas[Id] == null) {
                Volume = 0;
                Type = 0;
                return 0;
            }
            int VoxelId = Informations.GetVoxelFlatten(x, y, z);
            Type = Datas[Id].Values[VoxelId].Type;
            Volume = Datas[Id].Values[VoxelId].Volume;
            return Type;
        }

		public override void SetByte(int x, int y, int z, byte Value) {
			int Id = Informations.GetDataFlatten(x, y, z);
			if (Datas[Id] == null) {
				if (Value == 0) {
					return;
				}
				// Init allocates Values only if the pooled object has none yet.
				Datas[Id] = PoolContainer.GetData<FloatDatas>();
				Datas[Id].Init(VoxelCount);
			}
			Dirty = true;
			Datas[Id].Values[Informations.GetVoxelFlatten(x, y, z)].Type = Value;
		}

		public override void SetFloat(int x, int y, int z, float Value) {
			int Id = Informations.GetDataFlatten(x, y, z);
			if (Datas[Id] == null) {
				// Zero or negative volumes leave an empty chunk unallocated.
				if (Value <= 0f) {
					return;
				}
				Datas[Id] = PoolContainer.GetData<FloatDatas>();
				Datas[Id].Init(VoxelCount);
			}
			Dirty = true;
			// Stored unchanged, so a value such as 3.7 or -1 is kept and read back as it is.
			Datas[Id].Values[Informations.GetVoxelFlatten(x, y, z)].Volume = Value;
		}

		public override void SetByteAndFloat(int x, int y, int z, byte Type, float Value) {
			// The chunk index is computed inline here from the per-chunk voxel counts, while the
			// voxel index comes from GetVoxelFlatten.
			int Id = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ + (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ + (z / Informations.VoxelPerChunkZ);
			FloatDatas Data = Datas[Id];
			if (Data == null) {
				if (Value == 0f && Type == 0) {
					return;
				}
				Data = Datas[Id] = PoolContainer.GetData<FloatDatas>();
				Datas[Id].Init(VoxelCount);
			}
			Dirty = true;
			Id = Informations.GetVoxelFlatten(x, y, z);
			Data.Values[Id].Type = Type;
			Data.Values[Id].Volume = Value;
		}

		public override bool IsValidChunk(int x, int y, int z) {
			if (Datas[Informations.GetDataFlatten(x, y, z)] == null) {
				return false;
			}
			return true;
		}

		public override bool HasData(int DataId) {
			return Datas[DataId] != null;
		}

		public override bool HasVolume(int x, int y, int z, float MinVolume) {
			int Id = Informations.GetDataFlatten(x, y, z);
			if (Datas[Id] == null) {
				return false;
			}
			int VoxelId = Informations.GetVoxelFlatten(x, y, z);
			// True only for a voxel whose type is not None and whose volume is at least MinVolume.
			return Datas[Id].Values[VoxelId].Type != BlockManager.None && Datas[Id].Values[VoxelId].Volume >= MinVolume;
		}

		/// <summary>
		/// Each present chunk writes VoxelCount entries of 5 bytes: a type byte and a 4-byte float.
		/// </summary>
		public override void Save(BinaryWriter Stream) {
			int i;
			FloatDatas Data;
			for (int Id = 0; Id < Informations.ChunkCount; Id++) {
				Data = Datas[Id];
				if (Data != null) {
					Stream.Write((bool)true);
					i = 0;
					for (; i < VoxelCount; i++) {
						Stream.Write(Data.Values[i].Type);
						Stream.Write(Data.Values[i].Volume);
					}
				}
				else {
					Stream.Write((bool)false);
				}
			}
		}

		/// <summary>
		/// Mirrors Save; chunks whose flag is false are left as they are.
		/// </summary>
		public override void Read(BinaryReader Stream) {
			int i;
			FloatDatas Data;
			for (int Id = 0; Id < Informations.ChunkCount; Id++) {
				if (Stream.ReadBoolean()) {
					Data = Datas[Id] = PoolContainer.GetData<FloatDatas>();
					Data.Init(VoxelCount);
					i = 0;
					for (; i < VoxelCount; i++) {
						Data.Values[i].Type = Stream.ReadByte();
						Data.Values[i].Volume = Stream.ReadSingle();
					}
				}
			}
		}
	}
}
