/*
 * Stores one spawn record per voxel, an object id with a packed Y angle and scale, in chunk arrays
 * created on the first nonzero write. GetByte/SetByte reach the id, GetInt/SetInt the angle in
 * degrees and GetFloat/SetFloat the scale, each mapped to and from 0..255. Chunk arrays come from
 * and return to a static queue shared by every instance under a lock. Save writes angle and scale
 * only for voxels with a nonzero id, and Read expects that format.
 */
using UnityEngine;
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TerrainEngine
{
	#region Data

    #region Objects

	public class GameObjectDatas : ICustomTerrainData
	{
        #region Structure
		/// <summary>
		/// Id 0 marks an empty voxel: Save and Read skip angle and scale for it.
		/// </summary>
		public struct GameObjectSpawn
		{
			public byte Id;
			public byte AngleY;
			public byte Scale;
		}
        #endregion

        #region Fields

		public static PoolInfo PoolContainer;

        public GameObjectSpawn[][] Datas;        // Data by chunk
        public int      VoxelCount;

		#region ObjectsPooling

        /// <summary>
        /// Upper bounds for the byte encodings: a stored 255 means 359 degrees or scale 10.
        /// </summary>
        public static float MaxOrientation = 359;
        public static float MaxScale = 10;

        /// <summary>
        /// Static, so arrays freed by any terrain can be reused by any other; every access goes
        /// through lock(ArrayPool).
        /// </summary>
        public static Queue<GameObjectSpawn[]> ArrayPool = new Queue<GameObjectSpawn[]>();

        /// <summary>
        /// A pooled array is reset from index Size-1 down to 0 and returned whatever its length, so
        /// each queued array must hold at least Size entries; every caller here passes VoxelCount.
        /// A freshly allocated array is already zeroed by the runtime.
        /// </summary>
        public static GameObjectSpawn[] GetArray(int Size)
        {
            lock (ArrayPool)
            {
                if (ArrayPool.Count > 0)
                {
                    PoolContainer.DequeueData++;
                    GameObjectSpawn[] Array = ArrayPool.Dequeue();
                    Size--;
                    while (Size >= 0)
                    {
                        Array[Size] = new GameObjectSpawn();
                        Size--;
                    }
                    return Array;
                }
            }
            PoolContainer.CreatedData++;
            return new GameObjectSpawn[Size];
        }

        /// <summary>
        /// The caller must drop its reference afterwards, since the array can be handed out again.
        /// </summary>
        public static void CloseArray(GameObjectSpawn[] Array)
        {
            PoolContainer.EnqueueData++;
            lock (ArrayPool)
            {
                ArrayPool.Enqueue(Array);
            }
        }
		#endregion

		#endregion

		/// <summary>
		/// An existing Datas array is kept as it is, so reuse relies on Clear having emptied it.
		/// </summary>
		public override void Init(TerrainDatas Terrain)
		{
			if (PoolContainer == null)
				PoolContainer = PoolManager.Pool.GetPool("GameObjectDatas");
			
			base.Init(Terrain);

			this.VoxelCount = Terrain.Informations.VoxelPerChunkX * Terrain.Informations.VoxelPerChunkY * Terrain.Informations.VoxelPerChunkZ;

			if (Datas == null)
				Datas = new GameObjectSpawn[Terrain.Informations.ChunkCount][];
		}

		/// <summary>
		/// Returns each chunk array to the shared queue and nulls its slot before the base cleanup.
		/// </summary>
		public override void Clear()
		{
			for (int i = Informations.ChunkCount - 1; i >= 0; i--)
				if (Datas[i] != null)
				{
					CloseArray(Datas[i]);
					this.Datas[i] = null;
				}
			base.Clear();
		}

		#region Utility functions

		/// <summary>
		/// May return null for a chunk with no spawns; uses the same x-major chunk index as the
		/// queries below.
		/// </summary>
		public GameObjectSpawn[] GetData(int x, int y, int z)
		{
			return this.Datas[(x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ +
							  (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ +
							  z / Informations.VoxelPerChunkZ];
		}

		#endregion

		#region Handling queries

		/// <summary>
		/// Returns the object id, or 0 for a missing chunk.
		/// </summary>
		public override byte GetByte(int x, int y, int z)
		{
			int GameObjectSpawnIndex = (x / Informations.VoxelPerChunkX) * (Informations.ChunkCountY) * (Informations.ChunkCountZ) +
									    (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ +
									     z / Informations.VoxelPerChunkZ;

			if (Datas[GameObjectSpawnIndex] == null)
				return 0;
			return Datas[GameObjectSpawnIndex][(x % Informations.VoxelPerChunkX) * (Informations.VoxelPerChunkY) * (Informations.VoxelPerChunkZ) +
							  (y % Informations.VoxelPerChunkY) * (Informations.VoxelPerChunkZ) +
							  z % Informations.VoxelPerChunkZ].Id;
		}

		public override int GetInt(int x, int y, int z)
		{
			int GameObjectSpawnIndex = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ +
									    (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ +
									     z / Informations.VoxelPerChunkZ;

			if (Datas[GameObjectSpawnIndex] == null)
				return 0;

			return ConvertOrientation(Datas[GameObjectSpawnIndex][(x % Informations.VoxelPerChunkX) * (Informations.VoxelPerChunkY) * (Informations.VoxelPerChunkZ) +
							  (y % Informations.VoxelPerChunkY) * (Informations.VoxelPerChunkZ) +
							  z % Informations.VoxelPerChunkZ].AngleY);
		}

        /// <summary>
        /// Maps 0..255 onto 0..359 degrees with truncation: 128 gives 128/255*359 = 180.2, so 180.
        /// </summary>
        public int ConvertOrientation(byte Orientation)
        {
            return (int)((float)Orientation / 255.0f * MaxOrientation);
        }

		public override float GetFloat(int x, int y, int z)
		{
			int GameObjectSpawnIndex = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ +
									    (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ +
									     z / Informations.VoxelPerChunkZ;

			if (Datas[GameObjectSpawnIndex] == null)
				return 0;

			return ConvertScale(Datas[GameObjectSpawnIndex][(x % Informations.VoxelPerChunkX) * (Informations.VoxelPerChunkY) * (Informations.VoxelPerChunkZ) +
							  (y % Informations.VoxelPerChunkY) * (Informations.VoxelPerChunkZ) +
							  z % Informations.VoxelPerChunkZ].Scale);
		}

        /// <summary>
        /// Maps 0..255 onto 0..10: 25 gives 0.98 and 255 gives 10.
        /// </summary>
        public float ConvertScale(byte Scale)
        {
            return (float)Scale * MaxScale / 255.0f;
        }

		/// <summary>
		/// Writing id 0 to a missing chunk is skipped; otherwise the chunk array is fetched if
		/// needed and IsDirty is raised.
		/// </summary>
		public override void SetByte(int x, int y, int z, byte Value)
		{
			int GameObjectSpawnIndex = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ +
									    (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ +
									     z / Informations.VoxelPerChunkZ;

			if (Datas[GameObjectSpawnIndex] == null)
			{
				if (Value == 0)
					return;
				Datas[GameObjectSpawnIndex] = GetArray(VoxelCount);
			}

			this.IsDirty = true;

			Datas[GameObjectSpawnIndex][(x % Informations.VoxelPerChunkX) * (Informations.VoxelPerChunkY) * (Informations.VoxelPerChunkZ) +
							  (y % Informations.VoxelPerChunkY) * (Informations.VoxelPerChunkZ) +
							  z % Informations.VoxelPerChunkZ].Id = Value;

		}

		/// <summary>
		/// The chunk index comes from Informations.GetDataFlatten rather than the inline formula.
		/// Degrees are clamped to 0..359 and packed with truncation: 180 gives 180/359*255 =
		/// 127.86, stored as 127, which reads back as 178, so a round trip can lose a degree or
		/// two.
		/// </summary>
		public override void SetInt(int x, int y, int z, int Value)
		{
			int GameObjectSpawnIndex = Informations.GetDataFlatten(x, y, z);

			if (Datas[GameObjectSpawnIndex] == null)
			{
				if (Value == 0)
					return;
				Datas[GameObjectSpawnIndex] = GetArray(VoxelCount);
			}

			this.IsDirty = true;

			Datas[GameObjectSpawnIndex]
				 [(x % Informations.VoxelPerChunkX) * (Informations.VoxelPerChunkY) * (Informations.VoxelPerChunkZ) +
				  (y % Informations.VoxelPerChunkY) * (Informations.VoxelPerChunkZ) +
				  z % Informations.VoxelPerChunkZ].AngleY = (byte)(Mathf.Clamp(Value, 0.0f, MaxOrientation) / MaxOrientation * 255.0f);
		}

		/// <summary>
		/// Scale is clamped to 0..10 and then packed: 1.0 gives 25.5, stored as 25, which reads
		/// back as 0.98.
		/// </summary>
		public override void SetFloat(int x, int y, int z, float Value)
		{
			int GameObjectSpawnIndex = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ +
									    (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ +
									     z / Informations.VoxelPerChunkZ;

			if (Datas[GameObjectSpawnIndex] == null)
			{
				if (Value == 0)
					return;
				Datas[GameObjectSpawnIndex] = GetArray(VoxelCount);
			}

			this.IsDirty = true;

			Datas[GameObjectSpawnIndex][(x % Informations.VoxelPerChunkX) * (Informations.VoxelPerChunkY) * (Informations.VoxelPerChunkZ) +
									(y % Informations.VoxelPerChunkY) * (Informations.VoxelPerChunkZ) +
									 z % Informations.VoxelPerChunkZ].Scale = (byte)(Mathf.Clamp(Value, 0.0f, MaxScale) * 255.0f / MaxScale);
		}

		/// <summary>
		/// Sets all three fields at once, writing the id last; only a nonzero id creates a missing
		/// chunk, so angle and scale alone never do here.
		/// </summary>
		public override void SetByteIntFloat(int x, int y, int z, byte Byte, int Int, float Float)
		{
			int GameObjectSpawnIndex = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ +
									    (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ +
									     z / Informations.VoxelPerChunkZ;

			GameObjectSpawn[] GameObjects = Datas[GameObjectSpawnIndex];

			if (GameObjects == null)
			{
				if (Byte == 0)
					return;
				GameObjects = Datas[GameObjectSpawnIndex] = GetArray(VoxelCount);
			}

			int GameObjectIndex = (x % Informations.VoxelPerChunkX) * (Informations.VoxelPerChunkY) * (Informations.VoxelPerChunkZ) +
								  (y % Informations.VoxelPerChunkY) * (Informations.VoxelPerChunkZ) +
								   z % Informations.VoxelPerChunkZ;
			
			this.IsDirty             = true;

			GameObjects[GameObjectIndex].Scale  = (byte)(Mathf.Clamp(Float, 0.0f, MaxScale) * 255.0f / MaxScale);
			GameObjects[GameObjectIndex].AngleY = (byte)(Mathf.Clamp(Int, 0.0f, MaxOrientation) / MaxOrientation * 255.0f);
			GameObjects[GameObjectIndex].Id     = Byte;
		}

		/// <summary>
		/// For each chunk in index order it writes a presence bool, then for each voxel its id
		/// byte, followed by angle and scale only when the id is nonzero. An empty voxel costs one
		/// byte and a spawned one three.
		/// </summary>
		public override void Save(BinaryWriter Stream)
		{
			int Index = 0;
			GameObjectSpawn[] TemptData = null;
			for (int i = 0; i < Terrain.Informations.ChunkCount; i++)
			{
				TemptData = this.Datas[i];
				if (TemptData != null)
				{
					Stream.Write(true);

					Index = 0;
					for (; Index < this.VoxelCount; Index++)
					{
						Stream.Write(TemptData[Index].Id);
						if (TemptData[Index].Id != 0)
						{
							Stream.Write(TemptData[Index].AngleY);
							Stream.Write(TemptData[Index].Scale);
						}
					}
				}
				else
					Stream.Write(false);
			}
		}

		/// <summary>
		/// Mirrors Save. Arrays from GetArray start zeroed, so voxels with id 0 end up with zero
		/// angle and scale; chunks marked absent leave their slot as it was.
		/// </summary>
		public override void Read(BinaryReader Stream)
		{
			int Index = 0;
			GameObjectSpawn[] TemptData = null;

			for (int i = 0; i < Terrain.Informations.ChunkCount; i++)
				if (Stream.ReadBoolean())
				{
					this.Datas[i] = TemptData = GetArray(VoxelCount);

					Index = 0;
					for (; Index < this.VoxelCount; Index++)
					{
						TemptData[Index].Id = Stream.ReadByte();
						if (TemptData[Index].Id != 0)
						{
							TemptData[Index].AngleY = Stream.ReadByte();
							TemptData[Index].Scale  = Stream.ReadByte();
						}
					}
				}
		}
		#endregion
	}
	#endregion

	#endregion
}
