/*
 * Stores terrain voxels in chunks, with each voxel packed as a type byte and a volume byte. Each
 * chunk is an array taken from a shared static queue, or newly allocated if the queue is empty. A
 * chunk array is created only when a nonzero value is written into that chunk. Clear hands every
 * chunk array back to the queue. Every read and write finds its chunk by dividing the coordinates
 * by the chunk size, and finds the voxel inside it with the remainder. Reads from an empty chunk
 * return zero. Save and Read write and read one flag per chunk, followed by that chunk's voxels.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Artemis.Utils;
using ByteData = TerrainEngine.ByteDatas.ByteData;

namespace TerrainEngine {
	public class OptimizedByteDatas : TerrainDatas {
		#region Static

		/// <summary>
		/// Top of the volume range: a stored byte of 255 decodes to 2.0, and 0 decodes to 0.
		/// </summary>
		public const float MaxFloat = 2;
		public const float ByteCoef = 2f / 255;

		/// <summary>
		/// Shared pool statistics, looked up once by the first Init; only the counters are touched
		/// here.
		/// </summary>
		public static PoolInfo PoolContainer;

		/// <summary>
		/// Shared across all instances, so access is locked because GetArray and CloseArray may run
		/// concurrently.
		/// </summary>
		public static Queue<ByteData[]> ArrayPool = new Queue<ByteData[]>();

		/// <summary>
		/// Returns a pooled array with its first Size entries reset to default, or a new array of
		/// Size entries when the queue is empty.
		/// </summary>
		public static ByteData[] GetArray(int Size) {
			lock (ArrayPool) {
				if (ArrayPool.Count > 0) {
					PoolContainer.DequeueData++;
					ByteData[] Result = ArrayPool.Dequeue();
					// Counts down from Size - 1 to 0, so pooled arrays come back zeroed before
					// reuse.
					Size--;
					for (; Size >= 0; Size--) {
						Result[Size] = default(ByteData);
					}
					return Result;
				}
			}
			PoolContainer.CreatedData++;
			return new ByteData[Size];
		}

		/// <summary>
		/// Queues the array for later GetArray calls; the caller must not keep using it afterwards.
		/// </summary>
		public static void CloseArray(ByteData[] Array) {
			PoolContainer.EnqueueData++;
			lock (ArrayPool) {
				ArrayPool.Enqueue(Array);
			}
		}

		#endregion

		/// <summary>
		/// One array per chunk, indexed by chunk id; a null slot means the whole chunk reads as
		/// type 0 and volume 0.
		/// </summary>
		public ByteData[][] Datas;
		
		/// <summary>
		/// Voxels in one chunk: with 16x16x16 chunks this is 4096, the length requested from
		/// GetArray.
		/// </summary>
		public int VoxelCount;

		public override void Init(TerrainInformation Information, VectorI3 Position) {
			if (PoolContainer == null) {
				PoolContainer = PoolManager.Pool.GetPool("ByteDatas");
			}

			base.Init(Information, Position);
			VoxelCount = Informations.VoxelPerChunkX * Informations.VoxelPerChunkY * Informations.VoxelPerChunkZ;
			if (Datas == null) {
				// Allocated only on first Init, so a reused instance keeps its slot array.
				Datas = new ByteData[Information.ChunkCount][];
			}
		}

		/// <summary>
		/// Nulling each slot after returning its array keeps a recycled array from being shared by
		/// two chunks once this instance is reused.
		/// </summary>
		public override void Clear() {
			for (int i = Informations.ChunkCount - 1; i >= 0; i--) {
				if (Datas[i] != null) {
					CloseArray(Datas[i]);
					Datas[i] = null;
				}
			}
			base.Clear();
		}

		public override byte GetByte(int x, int y, int z) {
			// With 16-voxel chunks and ChunkCountY = ChunkCountZ = 4, point (20,5,33) lies in
			// chunk (1,0,2), so Id = 1*16 + 0*4 + 2 = 18.
			int Id = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ + (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ + (z / Informations.VoxelPerChunkZ);
			if (Datas[Id] == null) {
				return 0;
			}
			// Local offset for the same point is (4,5,1), so the index is 4*256 + 5*16 + 1 = 1105.
			return Datas[Id][(x % Informations.VoxelPerChunkX) * Informations.VoxelPerChunkY * Informations.VoxelPerChunkZ + (y % Informations.VoxelPerChunkY) * Informations.VoxelPerChunkZ + (z % Informations.VoxelPerChunkZ)].Type;
		}

		public override float GetFloat(int x, int y, int z) {
			int Id = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ + (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ + (z / Informations.VoxelPerChunkZ);
			if (Datas[Id] == null) {
				return 0;
			}
            // Decodes the byte linearly, so a stored 127 gives 127/255*2 ≈ 0.996.
            return Datas[Id][(x % Informations.VoxelPerChunkX) * Informations.VoxelPerChunkY * Informations.VoxelPerChunkZ + (y % Informations.VoxelPerChunkY) * Informations.VoxelPerChunkZ + (z % Informations.VoxelPerChunkZ)].Volume / 255f * MaxFloat;
		}

        /// <summary>
        /// Fills both outputs in one lookup and also returns the type; an empty chunk yields zeros.
        /// </summary>
        public override byte GetByteAndFloat(int x, int y, int z, ref byte Type, ref float Volume) {
            int Id = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ + (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ + (z / Informations.VoxelPerChunkZ);
            if (Datas[Id] == null) {
                Volume = 0;
                Type = 0;
                return 0;
            }
            int VoxelId = (x % Informations.VoxelPerChunkX) * Informations.VoxelPerChunkY * Informations.VoxelPerChunkZ + (y % Informations.VoxelPerChunkY) * Informations.VoxelPerChunkZ + (z % Informations.VoxelPerChunkZ);
            Type = Datas[Id][VoxelId].Type;
            Volume = Datas[Id][VoxelId].Volume / 255f * MaxFloat;
            return Type;
        }

		public override void SetByte(int x, int y, int z, byte Value) {
			int Id = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ + (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ + (z / Informations.VoxelPerChunkZ);
			// Writing 0 into an empty chunk changes nothing it would read back, so allocation is
			// skipped.
			if (Datas[Id] == null) {
				if (Value == 0) {
					return;
				}
				Datas[Id] = GetArray(VoxelCount);
			}
			Dirty = true;
			Datas[Id][(x % Informations.VoxelPerChunkX) * Informations.VoxelPerChunkY * Informations.VoxelPerChunkZ + (y % Informations.VoxelPerChunkY) * Informations.VoxelPerChunkZ + (z % Informations.VoxelPerChunkZ)].Type = Value;
		}

		public override void SetFloat(int x, int y, int z, float Value) {
			int Id = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ + (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ + (z / Informations.VoxelPerChunkZ);
			if (Datas[Id] == null) {
				if (Value == 0) {
					return;
				}
				Datas[Id] = GetArray(VoxelCount);
			}
			Dirty = true;
			// Clamping keeps the byte from overflowing: 1.0 encodes as 1/2*255 = 127.5, which
			// truncates to 127.
			Value = Mathf.Clamp(Value, 0, MaxFloat);
			Datas[Id][(x % Informations.VoxelPerChunkX) * Informations.VoxelPerChunkY * Informations.VoxelPerChunkZ + (y % Informations.VoxelPerChunkY) * Informations.VoxelPerChunkZ + (z % Informations.VoxelPerChunkZ)].Volume = (byte)(Value / MaxFloat * 255);
		}

        public override void SetByteAndFloat(int x, int y, int z, byte Type, float Value) {
            int Id = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ + (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ + (z / Informations.VoxelPerChunkZ);
			ByteData[] Ar = Datas[Id];
			if (Ar == null) {
                // Only allocates when there is something other than zero to store.
                if (Value == 0 && Type == 0) {
					return;
				}
				Ar = Datas[Id] = GetArray(VoxelCount);
			}
			Dirty = true;
			Value = Mathf.Clamp(Value, 0, MaxFloat);
			Id = (x % Informations.VoxelPerChunkX) * Informations.VoxelPerChunkY * Informations.VoxelPerChunkZ + (y % Informations.VoxelPerChunkY) * Informations.VoxelPerChunkZ + (z % Informations.VoxelPerChunkZ);
			Ar[Id].Type = Type;
			Ar[Id].Volume = (byte)(Value / MaxFloat * 255);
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
			// A voxel of type None counts as having no volume, whatever its volume byte holds.
			if (Datas[Id][VoxelId].Type == BlockManager.None) {
				return false;
			}
            if (Datas[Id][VoxelId].Volume / 255f * MaxFloat < MinVolume) {
				return false;
			}
			return true;
		}

        /// <summary>
        /// Layout: for each chunk in id order, a bool, and when it is true, VoxelCount pairs of
        /// (type byte, volume byte).
        /// </summary>
        public override void Save(BinaryWriter Stream) {
			int i;
			ByteData[] Data;
			for (int Id = 0; Id < Informations.ChunkCount; Id++) {
				Data = Datas[Id];
				if (Data != null) {
					Stream.Write((bool)true);
					i = 0;
					for (; i < VoxelCount; i++) {
						Stream.Write(Data[i].Type);
						Stream.Write(Data[i].Volume);
					}
				}
				else {
					Stream.Write((bool)false);
				}
			}
		}

        /// <summary>
        /// Mirrors Save. A false flag leaves that slot untouched, so this should run on a cleared
        /// instance.
        /// </summary>
        public override void Read(BinaryReader Stream) {
            int i;
			ByteData[] Data;
			for (int Id = 0; Id < Informations.ChunkCount; Id++) {
				if (Stream.ReadBoolean()) {
					Data = Datas[Id] = GetArray(VoxelCount);
					i = 0;
					for (; i < VoxelCount; i++) {
						Data[i].Type = Stream.ReadByte();
						Data[i].Volume = Stream.ReadByte();
					}
				}
			}
		}

	}
}
