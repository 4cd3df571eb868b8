/*
 * Stores fluid per voxel for a terrain, split by chunk so that a chunk without fluid costs only a
 * null slot. Each chunk's FluidData holds a flat array of volume/direction byte pairs plus one
 * byte of state flags. FluidDatas maps world voxel coordinates to a chunk and a slot inside it,
 * and takes a chunk from a shared pool on the first nonzero write or true flag. Reads from a
 * missing chunk return zero or false. Save and Read stream every chunk in index order, so both
 * sides need the same chunk count and voxels per chunk.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml.Serialization;

namespace TerrainEngine
{
	#region Data
	/// <summary>
	/// One voxel of fluid in two bytes; GetInt/SetInt reach Volume and GetByte/SetByte reach
	/// Direction.
	/// </summary>
	public struct FluidBlock
	{
		public byte Volume;
		public byte Direction;

		public void Init(byte Volume, byte Direction)
		{
			this.Volume    = Volume;
			this.Direction = Direction;
		}
	}

	// Data stored for each chunk
	public class FluidData : IPoolable
	{
		#region State

		/// <summary>
		/// Bit flags packed into one byte so several states can hold at once; each bool property
		/// below reads or toggles a single bit.
		/// </summary>
		[Flags]
		public enum FluidStates : byte
		{
			None      = 0,
            Dirty     = 1 << 0,  // <-- Data within this chunk have been modified (or any neighbor chunk)
			Created   = 1 << 1,  // <-- A collider is generated
			Reload    = 1 << 2,  // <-- Force the chunk to be regenerated
			Generate  = 1 << 3,
			Flow      = 1 << 4,  // <-- Force the flow update
			MeshDirty = 1 << 5   // <-- Mesh Dirty
		}

		public FluidStates State = FluidStates.None; // State of the data

		#endregion

		#region Fields

		public FluidMesh[] Meshes;
		public FluidBlock[] Blocks; // Storage

        public static int MaxVolume = 250;
        public static int RiverVolume = 251;

		/// <summary>
		/// Keeps an existing Blocks array (a pooled chunk) and resets its first Size entries to
		/// zero volume and direction; State is cleared so a recycled chunk carries no stale flags.
		/// </summary>
		public void Init(int Size)
		{
			State = FluidStates.None;

			if (Blocks == null)
				Blocks = new FluidBlock[Size];
			for (int i = 0; i < Size; i++)
				Blocks[i] = new FluidBlock();
		}

		#endregion

		#region Utility

		/// <summary>
		/// Left empty; a recycled chunk is reset by Init instead.
		/// </summary>
		public override void Clear()
		{
		}

		// Is this data dirty
		public bool Dirty
		{
			get
			{
				return ((State & FluidStates.Dirty) == FluidStates.Dirty);
			}
			set
			{
				// Setting ORs the bit in and clearing ANDs with 0xFF minus the bit, e.g. state
				// 0b100001 with Dirty cleared becomes 0b100000. The other properties follow the
				// same pattern.
				if (value)
					State = (FluidStates)((byte)State | (byte)FluidStates.Dirty);
				else
					State = (FluidStates)((byte)State & (0xFF - (byte)FluidStates.Dirty));
			}
		}

		public bool MeshDirty
		{
			get
			{
				return ((State & FluidStates.MeshDirty) == FluidStates.MeshDirty);
			}
			set
			{
				if (value)
					State = (FluidStates)((byte)State | (byte)FluidStates.MeshDirty);
				else
					State = (FluidStates)((byte)State & (0xFF - (byte)FluidStates.MeshDirty));
			}
		}

		// Is the collider created
		public bool IsCreated
		{
			get
			{
				return ((State & FluidStates.Created) == FluidStates.Created);
			}
			set
			{
				if (value)
					State = (FluidStates)((byte)State | (byte)FluidStates.Created);
				else
					State = (FluidStates)((byte)State & (0xFF - (byte)FluidStates.Created));
			}
		}

		public bool MustReload
		{
			get
			{
				return ((State & FluidStates.Reload) == FluidStates.Reload);
			}
			set
			{
				if (value)
					State = (FluidStates)((byte)State|(byte)FluidStates.Reload);
				else
					State = (FluidStates)((byte)State & (0xFF-(byte)FluidStates.Reload));
			}
		}

		public bool MustGenerate
		{
			get
			{
				return ((State & FluidStates.Generate) == FluidStates.Generate);
			}
			set
			{
				if (value)
					State = (FluidStates)((byte)State|(byte)FluidStates.Generate);
				else
					State = (FluidStates)((byte)State & (0xFF-(byte)FluidStates.Generate));
			}
		}

		public bool HasFlow
		{
			get
			{
				return ((State & FluidStates.Flow) == FluidStates.Flow);
			}
			set
			{
				if (value)
					State = (FluidStates)((byte)State|(byte)FluidStates.Flow);
				else
					State = (FluidStates)((byte)State & (0xFF-(byte)FluidStates.Flow));
			}
		}

		#endregion
	}

	// Fluid data of a terrain
	public class FluidDatas : ICustomTerrainData
	{
		/// <summary>
		/// Looked up once by name and then shared by every FluidDatas instance, since it is static.
		/// </summary>
		public static PoolInfo PoolContainer;

		public FluidData[] Datas;              // Data by chunk
		public int VoxelCount;

		public bool Dirty;

		public IPoolable[] CascadePoints;

		public override void Init(TerrainDatas Terrain)
		{
			if (PoolContainer == null)
				PoolContainer = PoolManager.Pool.GetPool("FluidData");

			base.Init(Terrain);

			// Voxels per chunk, e.g. 16*16*16 = 4096; used as the Blocks length for every chunk
			// this container creates.
			this.VoxelCount = Terrain.Informations.VoxelPerChunkX * Terrain.Informations.VoxelPerChunkY * Terrain.Informations.VoxelPerChunkZ;

			this.Dirty      = true;


			// On reuse the existing array is kept and its slots are set to null from the end.
			if (Datas == null)
				Datas       = new FluidData[Terrain.Informations.ChunkCount];
			else
			{
				for (int i = Informations.ChunkCount - 1; i >= 0; i--)
					Datas[i]   = null;
			}
		}

		public override void Clear()
		{
			// Each present chunk is closed and its slot nulled, then the cascade points are
			// cleared.
			for (int i = 0; i < Datas.Length; i++)
				if (Datas[i] != null)
				{
					Datas[i].Close();
					this.Datas[i] = null;
				}

			ClearCascades();
		}

		#region Utility functions
		
		/// <summary>
		/// Chunk index is x-major: chunkX*ChunkCountY*ChunkCountZ + chunkY*ChunkCountZ + chunkZ.
		/// With 16 voxels per axis and 4 chunks in Y and Z, voxel (33,5,20) falls in chunk 2*16 +
		/// 0*4 + 1 = 33. Expects non-negative coordinates inside the terrain and may return null
		/// for a chunk without fluid.
		/// </summary>
		public FluidData GetData(int x, int y, int z)
		{
			return this.Datas[(x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ +
							  (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ +
							  z / Informations.VoxelPerChunkZ];
		}

		// Return if a chunk is dirty
		public bool GetChunkDirty(int x, int y, int z)
		{
			// A chunk that was never created counts as clean.
			int data = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ +
					   (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ +
					   z / Informations.VoxelPerChunkZ;
			
			if (Datas[data] == null)
				return false;
			return Datas[data].Dirty;
		}

		// Set if a chunk is dirty
		public void SetChunkDirty(int x, int y, int z, bool Value)
		{
			int data = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ +
					   (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ +
					   z / Informations.VoxelPerChunkZ;

			// Clearing a flag on a chunk that does not exist does nothing; setting one first takes
			// the chunk from the pool and initializes it. Once the chunk exists, the
			// container-wide Dirty field is raised whatever the value.
			if (Datas[data] == null)
			{
				if (!Value)
					return;
				Datas[data] = PoolContainer.GetData<FluidData>() as FluidData;
				Datas[data].Init(this.VoxelCount);
			}

			Dirty = true;
			Datas[data].Dirty = Value;
		}

		/// <summary>
		/// Same as the coordinate overload but takes a precomputed flat chunk index, which as a
		/// ushort is limited to 65535.
		/// </summary>
		public void SetChunkDirty(ushort FlattenChunk, bool Value)
		{
			if (Datas[FlattenChunk] == null)
			{
				if (!Value)
					return;
				Datas[FlattenChunk] = PoolContainer.GetData<FluidData>() as FluidData;
				Datas[FlattenChunk].Init(this.VoxelCount);
			}

			Dirty                         = true;
			Datas[FlattenChunk].Dirty     = Value;
		}

		// Set if a chunk is to be reloaded during next update
		public void SetMustReload(int x, int y, int z, bool Value)
		{
			// Same create-on-true pattern as SetChunkDirty, applied to the Reload bit.
			int data = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ +
					   (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ +
					   z / Informations.VoxelPerChunkZ;

			if (Datas[data] == null)
			{
				if (!Value)
					return;
				Datas[data] = PoolContainer.GetData<FluidData>() as FluidData;
				Datas[data].Init(this.VoxelCount);
			}

			Dirty = true;
			Datas[data].MustReload = Value;
		}

		// Is a collider created
		public void SetIsCreated(int x, int y, int z, bool Value)
		{
			// Same create-on-true pattern, applied to the Created bit.
			int data = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ +
					   (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ +
					   z / Informations.VoxelPerChunkZ;

			if (Datas[data] == null)
			{
				if (!Value)
					return;
				Datas[data] = PoolContainer.GetData<FluidData>() as FluidData;
				Datas[data].Init(this.VoxelCount);
			}

			Dirty = true;
			Datas[data].IsCreated = Value;
		}

		// Set if the mesh of a chunk is dirty
		public void SetMeshDirty(int x, int y, int z, bool Value)
		{
			// Same create-on-true pattern, applied to the MeshDirty bit.
			int data = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ +
					   (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ +
					   z / Informations.VoxelPerChunkZ;

			if (Datas[data] == null)
			{
				if (!Value)
					return;
				Datas[data] = PoolContainer.GetData<FluidData>() as FluidData;
				Datas[data].Init(this.VoxelCount);
			}

			Dirty                 = true;
			Datas[data].MeshDirty = Value;
		}

		// Return if the mesh of a chunk is dirty
		public bool GetMeshDirty(int x, int y, int z)
		{
			// A missing chunk reports a clean mesh.
			int data = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ +
					   (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ +
					   z / Informations.VoxelPerChunkZ;
			
			if (Datas[data] == null)
				return false;
			return Datas[data].MeshDirty;
		}
		#endregion

		#region Handling queries

		/// <summary>
		/// Returns the Direction byte. The slot inside the chunk uses the same x-major layout,
		/// (x%VX)*VY*VZ + (y%VY)*VZ + z%VZ, so voxel (33,5,20) with 16 per axis maps to 1*256 +
		/// 5*16 + 4 = 340. Also returns 0 when the chunk has no Blocks array.
		/// </summary>
		public override byte GetByte(int x, int y, int z)
		{
			int FluidDataIndex = (x / Informations.VoxelPerChunkX) * (Informations.ChunkCountY) * (Informations.ChunkCountZ) +
			                      (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ +
			                      z / Informations.VoxelPerChunkZ;

			if (Datas[FluidDataIndex] == null || Datas[FluidDataIndex].Blocks == null)
				return 0;
			return Datas[FluidDataIndex].Blocks[(x % Informations.VoxelPerChunkX) * (Informations.VoxelPerChunkY) * (Informations.VoxelPerChunkZ) +
			                      (y % Informations.VoxelPerChunkY) * (Informations.VoxelPerChunkZ) +
			                      z % Informations.VoxelPerChunkZ ].Direction;
		}

		/// <summary>
		/// True only when the voxel's Volume is exactly 255; a missing chunk gives false.
		/// </summary>
		public override bool GetBool(int x, int y, int z)
		{
			int FluidDataIndex = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ +
								  (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ +
								  z / Informations.VoxelPerChunkZ;

			if (Datas[FluidDataIndex] == null)
				return false;
			return Datas[FluidDataIndex].Blocks[(x % Informations.VoxelPerChunkX) * (Informations.VoxelPerChunkY) * (Informations.VoxelPerChunkZ) +
								  (y % Informations.VoxelPerChunkY) * (Informations.VoxelPerChunkZ) +
								  z % Informations.VoxelPerChunkZ ].Volume == 255;
		}

		/// <summary>
		/// Returns the Volume byte as an int in 0..255, or 0 for a missing chunk.
		/// </summary>
		public override int GetInt(int x, int y, int z)
		{
			int FluidDataIndex = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ +
			                      (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ +
			                      z / Informations.VoxelPerChunkZ;

			if (Datas[FluidDataIndex] == null)
				return 0;
			return Datas[FluidDataIndex].Blocks[(x % Informations.VoxelPerChunkX) * (Informations.VoxelPerChunkY) * (Informations.VoxelPerChunkZ) +
			                      (y % Informations.VoxelPerChunkY) * (Informations.VoxelPerChunkZ) +
			                      z % Informations.VoxelPerChunkZ].Volume;
		}

		/// <summary>
		/// Writing 0 into a missing chunk returns early, since a read would give 0 anyway.
		/// Otherwise IsDirty on the container and Dirty on the chunk are raised before Direction is
		/// stored.
		/// </summary>
		public override void SetByte(int x, int y, int z, byte Value)
		{
			int FluidDataIndex = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ +
								  (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ +
								  z / Informations.VoxelPerChunkZ;

			if (Datas[FluidDataIndex] == null)
			{
				if (Value == 0)
					return;
				Datas[FluidDataIndex] = PoolContainer.GetData<FluidData>() as FluidData;
				Datas[FluidDataIndex].Init(VoxelCount);
			}

			this.IsDirty = true;

			Datas[FluidDataIndex].Dirty = true;
			Datas[FluidDataIndex].Blocks[(x % Informations.VoxelPerChunkX) * (Informations.VoxelPerChunkY) * (Informations.VoxelPerChunkZ) +
								  (y % Informations.VoxelPerChunkY) * (Informations.VoxelPerChunkZ) +
								  z % Informations.VoxelPerChunkZ].Direction = Value;
		}

		/// <summary>
		/// Volume is stored through a byte cast, so only the low eight bits survive: 300 is stored
		/// as 44. Only the chunk's Dirty bit is raised here.
		/// </summary>
		public override void SetInt(int x, int y, int z, int Value)
		{
			int FluidDataIndex = (x / Informations.VoxelPerChunkX) * Informations.ChunkCountY * Informations.ChunkCountZ +
								  (y / Informations.VoxelPerChunkY) * Informations.ChunkCountZ +
								  z / Informations.VoxelPerChunkZ;

			if (Datas[FluidDataIndex] == null)
			{
				if (Value == 0)
					return;
				Datas[FluidDataIndex] = PoolContainer.GetData<FluidData>() as FluidData;
				Datas[FluidDataIndex].Init(VoxelCount);
			}

			Datas[FluidDataIndex].Dirty = true;
			Datas[FluidDataIndex].Blocks[(x % Informations.VoxelPerChunkX) * (Informations.VoxelPerChunkY) * (Informations.VoxelPerChunkZ) +
								  (y % Informations.VoxelPerChunkY) * (Informations.VoxelPerChunkZ) +
								  z % Informations.VoxelPerChunkZ].Volume = (byte)Value;
		}

		/// <summary>
		/// For each chunk in index order it writes a presence bool, then for a present chunk
		/// VoxelCount pairs of Volume and Direction bytes, so a 4096-voxel chunk takes 1 + 8192
		/// bytes. No header or sizes are written.
		/// </summary>
		public override void Save(BinaryWriter Stream)
		{
			int count = 0;
			FluidData TemptData = null;
			for (int i = 0; i < Terrain.Informations.ChunkCount; i++)
			{
				TemptData = this.Datas[i];
				if (TemptData != null)
				{
					Stream.Write(true);
					count = 0;
					for (; count < this.VoxelCount; count++)
					{
						Stream.Write(TemptData.Blocks[count].Volume);
						Stream.Write(TemptData.Blocks[count].Direction);
					}
				}
				else
					Stream.Write(false);
			}
		}

		/// <summary>
		/// Mirrors Save. Each present chunk comes from the pool and is marked Dirty, MeshDirty and
		/// MustReload so it gets rebuilt. Chunks marked absent leave their slot unchanged, so Datas
		/// should already be cleared.
		/// </summary>
		public override void Read(BinaryReader Stream)
		{
			int count = 0;
			FluidData TemptData = null;
			for (int i = 0; i < Terrain.Informations.ChunkCount; i++)
				if (Stream.ReadBoolean())
				{
					this.Datas[i] = TemptData = PoolContainer.GetData<FluidData>() as FluidData;
					TemptData.Init(this.VoxelCount);
					TemptData.Dirty = true;
					TemptData.MeshDirty = true;
					TemptData.MustReload = true;

					count = 0;
					for (; count < this.VoxelCount; count++)
					{
						TemptData.Blocks[count].Volume = Stream.ReadByte();
						TemptData.Blocks[count].Direction = Stream.ReadByte();
					}
				}
		}

		/// <summary>
		/// Clears each non-null cascade point in place; the array and its slots are kept.
		/// </summary>
		public void ClearCascades()
		{
			if (CascadePoints != null)
				foreach (IPoolable Point in CascadePoints)
					if (Point != null)
						Point.Clear();
		}
		#endregion
	}
	#endregion
}
