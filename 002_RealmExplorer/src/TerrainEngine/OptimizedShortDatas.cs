/*
 * Stores terrain voxels in chunks of ShortDatas, keeping each type as a byte and each volume as a
 * 16-bit integer that covers 0 to 2. A chunk is newly constructed on the first nonzero write to
 * it, not taken from a pool. Chunk and voxel indices come from dividing the coordinates by the
 * chunk size and taking the remainder. Save and Read do not go chunk by chunk: they walk every
 * voxel of the terrain through GetByte, GetFloat, SetByte and SetFloat. So they write and read a
 * byte and a float for each voxel, empty ones included.
 */
using System;
using System.IO;

using UnityEngine;

namespace TerrainEngine {
	public class OptimizedShortDatas : TerrainDatas {
		/// <summary>
		/// Upper bound of the volume range; volumes are clamped into 0..2 before being encoded.
		/// </summary>
		public const float MaxFloat = 2;
		public const float ShortCoef = 2f / 65535;

		public ShortDatas[] Datas;

		public int VoxelCount;

		/// <summary>
		/// Replaces Datas with a new all-null array on every call, so earlier chunks are dropped
		/// rather than reused.
		/// </summary>
		public override void Init(TerrainInformation Information, VectorI3 Position) {
			base.Init(Information, Position);
			VoxelCount = Informations.VoxelPerChunkX * Informations.VoxelPerChunkY * Informations.VoxelPerChunkZ;
			Datas = new ShortDatas[Information.ChunkCount];
			for (int i = Informations.ChunkCount - 1; i >= 0; i--) {
				Datas[i] = null;
			}
		}

		public override byte GetByte(int x, int y, int z) {
			int Id = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ + (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ + (z / Informations.VoxelPerChunkZ);
			if (Datas[Id] == null) {
				return 0;
			}
			return Datas[Id].Types[(x % Informations.VoxelPerChunkX) * Informations.VoxelPerChunkY * Informations.VoxelPerChunkZ + (y % Informations.VoxelPerChunkY) * Informations.VoxelPerChunkZ + (z % Informations.VoxelPerChunkZ)];

		}

		public override float GetFloat(int x, int y, int z) {
			int Id = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ + (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ + (z / Informations.VoxelPerChunkZ);
			if (Datas[Id] == null) {
				return 0;
			}
			// Stored 65535 decodes to 2.0, and stored 32767 gives 32767/65535*2 ≈ 0.99997.
			return (float)Datas[Id].Volumes[(x % Informations.VoxelPerChunkX) * Informations.VoxelPerChunkY * Informations.VoxelPerChunkZ + (y % Informations.VoxelPerChunkY) * Informations.VoxelPerChunkZ + (z % Informations.VoxelPerChunkZ)] / 65535 * 2;
		}

        public override byte GetByteAndFloat(int x, int y, int z, ref byte Type, ref float Volume) {
            int Id = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ + (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ + (z / Informations.VoxelPerChunkZ);
            if (Datas[Id] == null) {
                Volume = 0;
                Type = 0;
                return 0;
            }
            int VoxelId = (x % Informations.VoxelPerChunkX) * Informations.VoxelPerChunkY * Informations.VoxelPerChunkZ + (y % Informations.VoxelPerChunkY) * Informations.VoxelPerChunkZ + (z % Informations.VoxelPerChunkZ);
            Type = Datas[Id].Types[VoxelId];
            Volume = Datas[Id].Volumes[VoxelId] / 65535f * MaxFloat;
            return Type;
        }

		public override void SetByte(int x, int y, int z, byte Value) {
			int Id = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ + (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ + (z / Informations.VoxelPerChunkZ);
			if (Datas[Id] == null) {
				if (Value == 0) {
					return;
				}
				// Needs a value other than zero; writing 0 into an empty chunk keeps it null.
				Datas[Id] = new ShortDatas(VoxelCount);
			}
			Dirty = true;
			Datas[Id].Types[(x % Informations.VoxelPerChunkX) * Informations.VoxelPerChunkY * Informations.VoxelPerChunkZ + (y % Informations.VoxelPerChunkY) * Informations.VoxelPerChunkZ + (z % Informations.VoxelPerChunkZ)] = Value;
		}

		public override void SetFloat(int x, int y, int z, float Value) {
			int Id = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ + (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ + (z / Informations.VoxelPerChunkZ);
			if (Datas[Id] == null) {
				if (Value == 0) {
					return;
				}
				Datas[Id] = new ShortDatas(VoxelCount);
			}
			Dirty = true;
			// Clamping keeps the ushort cast in range; negative input becomes 0.
			Value = Mathf.Clamp(Value, 0, MaxFloat);
			// 1.0 encodes as 0.5*65535 = 32767.5, which truncates to 32767.
			Datas[Id].Volumes[(x % Informations.VoxelPerChunkX) * Informations.VoxelPerChunkY * Informations.VoxelPerChunkZ + (y % Informations.VoxelPerChunkY) * Informations.VoxelPerChunkZ + (z % Informations.VoxelPerChunkZ)] = (ushort)((Value / MaxFloat) * 65535);
		}

        public override void SetByteAndFloat(int x, int y, int z, byte Type, float Value) {
			int Id = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ + (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ + (z / Informations.VoxelPerChunkZ);
			ShortDatas Data = Datas[Id];
			if (Data == null) {
                if (Value == 0 && Type == 0) {
					return;
				}
				Data = Datas[Id] = new ShortDatas(VoxelCount);
			}
			Dirty = true;
			// The voxel index here comes from GetVoxelFlatten instead of the inline remainder
			// formula.
			Id = Informations.GetVoxelFlatten(x, y, z);
			Value = Mathf.Clamp(Value, 0, MaxFloat);
			Data.Types[Id] = Type;
			Data.Volumes[Id] = (ushort)((Value / MaxFloat) * 65535);
		}

		public override bool IsValidChunk(int x, int y, int z) {
			if (Datas[(x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ + (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ + (z / Informations.VoxelPerChunkZ)] == null) {
				return false;
			}
			return true;
		}

		public override bool HasData(int DataId) {
			return Datas[DataId] != null;
		}

		public override bool HasVolume(int x, int y, int z, float MinVolume) {
			int Id = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ + (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ + (z / Informations.VoxelPerChunkZ);
			if (Datas[Id] == null) {
				return false;
			}
			int VoxelId = (x % Informations.VoxelPerChunkX) * Informations.VoxelPerChunkY * Informations.VoxelPerChunkZ + (y % Informations.VoxelPerChunkY) * Informations.VoxelPerChunkZ + (z % Informations.VoxelPerChunkZ);

			// Type None counts as empty even when a volume is stored.
			if (Datas[Id].Types[VoxelId] == BlockManager.None) {
				return false;
			}
			if (Datas[Id].Volumes[VoxelId] / 65535f * MaxFloat < MinVolume) {
				return false;
			}
			return true;
		}

		#region Serialize

		/// <summary>
		/// Writes VoxelCountX*VoxelCountY*VoxelCountZ entries in x, then y, then z order, each a
		/// type byte and the decoded float. Empty chunks are written as zeros.
		/// </summary>
		public override void Save(BinaryWriter Stream) {
			for (int x = 0; x < Informations.VoxelCountX; x++) {
				for (int y = 0; y < Informations.VoxelCountY; y++) {
					for (int z = 0; z < Informations.VoxelCountZ; z++) {
						Stream.Write(GetByte(x, y, z));
						Stream.Write(GetFloat(x, y, z));
					}
				}
			}
		}

		/// <summary>
		/// Each float passes through SetFloat again, so it is clamped and quantized to 16 bits.
		/// Zero entries do not allocate chunks.
		/// </summary>
		public override void Read(BinaryReader Stream) {
			for (int x = 0; x < Informations.VoxelCountX; x++) {
				for (int y = 0; y < Informations.VoxelCountY; y++) {
					for (int z = 0; z < Informations.VoxelCountZ; z++) {
						SetByte(x, y, z, Stream.ReadByte());
						SetFloat(x, y, z, Stream.ReadSingle());
					}
				}
			}
		}
		#endregion
	}
}
