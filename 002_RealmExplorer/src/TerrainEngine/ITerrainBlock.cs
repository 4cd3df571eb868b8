/*
 * Defines the abstract base for a pooled terrain block: a cube of voxels held in Voxels, placed in
 * the terrain by LocalPosition and linked to its neighbors through a 27-slot AroundBlocks array.
 * Voxel reads and writes take block-local coordinates and, unless Safe is set, route out-of-range
 * coordinates to the neighbor that owns them via GetAroundBlock. On top of this sit height queries
 * that scan a voxel column up or down, possibly through the blocks above and below, for the row
 * where volume crosses 0.5. They then interpolate inside that voxel and can blend the result
 * across four neighboring columns. Init must run before the block is used, and registered
 * HasVolume predicates let outside code mark voxels as filled.
 */
using System.Collections.Generic;
using System.Linq;
using LibNoise;
using TerrainEngine.PoolManager;
using UnityEngine;

namespace TerrainEngine {

    /// <summary>
    /// Base terrain block class
    /// You need to inherite from this block to implement your own block behaviour, then don't forget to inherite from the TerrainManager too
    /// </summary>
    public abstract class ITerrainBlock : IPoolable
    {
        
        /// <summary>
        /// Informations about the terrain, stores it in a class to reduce memory consumption
        /// </summary>
        public TerrainInformation Information;       

        /// <summary>
        /// The unique identifier for the block, useful to replicate the 2 networks terrain
        /// </summary>
        public ushort UID;

        /// <summary>
        /// Where the block stands in the terrain
        /// </summary>
        public VectorI3 LocalPosition;

        /// <summary>
        /// The current block's world position
        /// </summary>
        public Vector3 WorldPosition;

        /// <summary>
        /// The current block's world voxel position
        /// </summary>
        public VectorI3 WorldVoxel;

        /// <summary>
        /// Around blocks link
        /// </summary>
        public ITerrainBlock[] AroundBlocks;

        /// <summary>
        /// Stores voxels datas
        /// </summary>
        public TerrainDatas Voxels;

        /// <summary>
        /// If the block is fully initialized
        /// </summary>
        public bool Generated;

        /// <summary>
        /// If it's closed
        /// </summary>
        public bool Closed;

        /// <summary>
        /// Allow the access to aroundblocks with 3 information: x y z from 0 to 2
        /// </summary>
        public ITerrainBlock this[int x, int y, int z]
        {
            // Slots are laid out x-major as index = x*9 + y*3 + z, with each axis 0..2 and 1
            // meaning this block's own row. So (1,1,1) is 13, the block above (1,2,1) is 16 and
            // the block below (1,0,1) is 10. Values outside 0..2 land on another slot or outside
            // the array, for example (0,0,3) reads slot 3, which is (0,1,0).
            get { return AroundBlocks[x * 9 + y * 3 + z]; }
            set { AroundBlocks[x * 9 + y * 3 + z] = value; }
        }

        /// <summary>
        /// Function called by the poolmanager or creator to initialize the block with custom datas, mandatory for correct workflow. USE THIS INSTEAD OF THE CONSTRUCTOR
        /// </summary>
        public virtual void Init(TerrainInformation Information, VectorI3 Position, ushort UID)
        {
            // Runs on each reuse from the pool, so the flags and neighbor links left from the
            // previous use are reset here.
            this.UID = UID;
            this.Information = Information;
            Generated = false;
            Closed = false;

            // The 27-slot array is allocated once and then only nulled on later reuse, so links
            // from a previous position do not carry over to the new one.
            if (AroundBlocks == null)
                AroundBlocks = new ITerrainBlock[27];
            else
                for (int i = 0; i < 27; i++)
                    AroundBlocks[i] = null;

            // Must come after Information is assigned, because InitPosition reads the block's
            // world placement and voxel counts from it.
            InitPosition(Position);
        }

        public virtual void InitPosition(VectorI3 Position)
        {
            LocalPosition = Position;
            WorldPosition = Information.GetBlockWorldPosition(LocalPosition);

            // WorldVoxel is the terrain-wide voxel index of this block's corner: block (2,0,1)
            // with 16 voxels per axis starts at voxel (32,0,16).
            WorldVoxel.x = LocalPosition.x * Information.VoxelCountX;
            WorldVoxel.y = LocalPosition.y * Information.VoxelCountY;
            WorldVoxel.z = LocalPosition.z * Information.VoxelCountZ;
        }

        /// <summary>
        /// Shortcuts to slots (1,2,1) and (1,0,1), the neighbors directly above and below; the
        /// vertical height scans use them to continue a column into the next block.
        /// </summary>
        public ITerrainBlock TopBlock { get { return AroundBlocks[16]; } }
        public ITerrainBlock BottomBlock { get { return AroundBlocks[10]; } }
    	
        /// <summary>
        /// Folds one coordinate back into 0..Size-1 by at most one Size step and returns the
        /// neighbor slot on that axis: 2 past the end, 0 before the start, 1 inside. With Size 16,
        /// v=20 becomes 4 and returns 2, and v=-1 becomes 15 and returns 0. Offsets larger than one
        /// block stay out of range, and the callers handle them by recursing.
        /// </summary>
        public static int GetValue(ref int v, int Size)
        {
            if (v >= Size)
            {
                v = v - Size;
                return 2;
            }
            else if (v < 0)
            {
                v = v + Size;
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Walks the neighbor graph in whole-block steps: with Size 1 each call moves one block per
        /// axis, so (3,0,0) hops three times to the right. If a needed neighbor is not linked, it
        /// stops and returns the last block reached instead of null.
        /// </summary>
        public ITerrainBlock GetBlock(int x, int y, int z)
        {
            ITerrainBlock t = this[GetValue(ref x, 1), GetValue(ref y, 1), GetValue(ref z, 1)];
            if (t == this)
                return this;
            else if (t != null)
                return t.GetBlock(x, y, z);
            return this;
        }

        /// <summary>
        /// Resolves a block-local voxel coordinate that may lie outside this block to the block
        /// that owns it. It rewrites vx, vy and vz in place to coordinates local to that block, so
        /// callers can index the returned block's Voxels directly. Farther coordinates are resolved
        /// by recursing through the neighbor. Example with 16 voxels per axis: (17,-2,3) maps to
        /// slot (2,0,1) and becomes (1,14,3) there.
        /// </summary>
        public ITerrainBlock GetAroundBlock(ref int vx, ref int vy, ref int vz)
        {
            if (vx < 0 || vy < 0 || vz < 0 ||
                vx >= Information.VoxelCountX || vy >= Information.VoxelCountY || vz >= Information.VoxelCountZ)
            {
                ITerrainBlock t = this[GetValue(ref vx, Information.VoxelCountX), GetValue(ref vy, Information.VoxelCountY), GetValue(ref vz, Information.VoxelCountZ)];
                if (t == this)
                    return this;
                else if (t != null)
                    return t.GetAroundBlock(ref vx, ref vy, ref vz);
                // An unlinked neighbor on the path yields null, possibly after the coordinates
                // were already partly converted; the voxel accessors below turn this into their
                // defaults.
                return null;
            }
            else
                return this;
        }

        /// <summary>
        /// Same lookup as the ref overload, but the converted coordinates stay inside this call.
        /// The caller learns which block owns the voxel, but not where inside it.
        /// </summary>
        public ITerrainBlock GetAroundBlock(int vx, int vy, int vz)
        {
            if (vx < 0 || vy < 0 || vz < 0 ||
                vx >= Information.VoxelCountX || vy >= Information.VoxelCountY || vz >= Information.VoxelCountZ)
            {
                ITerrainBlock t = this[GetValue(ref vx, Information.VoxelCountX), GetValue(ref vy, Information.VoxelCountY), GetValue(ref vz, Information.VoxelCountZ)];
                if (t == this)
                    return this;
                if (t != null)
                    return t.GetAroundBlock(vx, vy, vz);
                return null;
            }
            else
                return this;
        }

        /// <summary>
        /// Unlinks this block from its neighbors in both directions, because each neighbor holds
        /// this block in the mirrored slot. For the neighbor to the right, slot (2,1,1), the entry
        /// cleared on its side is its left slot (0,1,1). Empty slots are skipped, and the center
        /// slot is not touched.
        /// </summary>
        public virtual void ClearAroundBlocks()
        {
            int x, y, z;
            ITerrainBlock AroundBlock = null;
            for (x = -1; x < 2; x++)
	        {
		        for (y = -1; y < 2; y++)
		        {
			        for (z = -1; z < 2; z++)
			        {
                        if (x==0 && y==0 && z==0)
                            continue;
                        AroundBlock = this[x + 1, y + 1, z + 1];
                        if (AroundBlock != null)
                        {
                            AroundBlock[2 - (x + 1), 2 - (y + 1), 2 - (z + 1)] = null;
                            this[x + 1, y + 1, z + 1] = null;
                        }
			        }
		        }
	        }
        }

        /// <summary>
        /// With Safe set, the coordinates must already lie inside this block, and the neighbor
        /// lookup is skipped. Otherwise they go through GetAroundBlock, and a missing neighbor or
        /// one without voxel data reads as 0.
        /// </summary>
        public byte GetByte(int x, int y, int z, bool Safe = false)
        {
            if (Safe)
                return Voxels.GetByte(x, y, z);
            ITerrainBlock Block = GetAroundBlock(ref x, ref y, ref z);
            if (Block == null || Block.Voxels == null)
                return 0;
            return Block.Voxels.GetByte(x, y, z);
        }

        /// <summary>
        /// Same routing as GetByte; unreachable voxels read as volume 0.
        /// </summary>
        public float GetFloat(int x, int y, int z, bool Safe = false)
        {
            if (Safe)
                return Voxels.GetFloat(x, y, z);
            ITerrainBlock Block = GetAroundBlock(ref x, ref y, ref z);
            if (Block == null || Block.Voxels == null)
                return 0;
            return Block.Voxels.GetFloat(x, y, z);
        }

        /// <summary>
        /// Writes to a voxel that resolves to a missing neighbor, or to one without voxel data, are
        /// dropped without notice.
        /// </summary>
        public void SetByte(int x, int y, int z, byte Type, bool Safe = false)
        {
            if (Safe)
            {
                Voxels.SetByte(x, y, z, Type);
                return;
            }
            ITerrainBlock Block = GetAroundBlock(ref x, ref y, ref z);
            if (Block == null || Block.Voxels == null)
                return;
            Block.Voxels.SetByte(x, y, z, Type);
        }

        public void SetFloat(int x, int y, int z, float Volume, bool Safe = false)
        {
            if (Safe)
            {
                Voxels.SetFloat(x, y, z, Volume);
                return;
            }
            ITerrainBlock Block = GetAroundBlock(ref x, ref y, ref z);
            if (Block == null || Block.Voxels == null)
                return;
            Block.Voxels.SetFloat(x, y, z, Volume);
        }

        /// <summary>
        /// When the voxel cannot be reached, Type and Volume keep whatever values the caller passed
        /// in.
        /// </summary>
        public void GetByteAndFloat(int x, int y, int z, ref byte Type, ref float Volume, bool Safe = false)
        {
            if (Safe)
            {
                Voxels.GetByteAndFloat(x, y, z, ref Type, ref Volume);
                return;
            }
            ITerrainBlock Block = GetAroundBlock(ref x, ref y, ref z);
            if (Block == null || Block.Voxels == null)
                return;
            Block.Voxels.GetByteAndFloat(x, y, z, ref Type, ref Volume);
        }

        /// <summary>
        /// A voxel counts as filled when its volume passes MinVolume or any registered HasVolume
        /// predicate claims it. Unreachable voxels report true, so space outside linked blocks
        /// counts as filled.
        /// </summary>
        public bool HasVolume(int x, int y, int z, float MinVolume, bool Safe = false)
        {
            if (Safe)
                return Voxels.HasVolume(x, y, z, MinVolume) || HasRegisterVolume(x, y, z);
            ITerrainBlock Block = GetAroundBlock(ref x, ref y, ref z);
            if (Block == null || Block.Voxels == null)
                return true;
            // The owning block's predicates are consulted, with coordinates already converted into
            // that block.
            return Block.Voxels.HasVolume(x, y, z, MinVolume) || Block.HasRegisterVolume(x, y, z);
        }

        /// <summary>
        /// A voxel is fluid only if no registered predicate claims it, its volume reaches MinVolume
        /// and GetType classes its id as FLUID. Unreachable voxels are not fluid.
        /// </summary>
        public bool HasFluid(int x, int y, int z, float MinVolume, bool Safe = false)
        {
            byte Type = 0;
            float Volume = 0; 

            if (Safe)
            {
                if (HasRegisterVolume(x, y, z))
                    return false;
                Voxels.GetByteAndFloat(x, y, z, ref Type, ref Volume);
            }
            else
            {
                ITerrainBlock b = GetAroundBlock(ref x, ref y, ref z);
				if (b == null || b.Voxels == null || b.HasRegisterVolume(x, y, z))
					return false;
                b.Voxels.GetByteAndFloat(x, y, z, ref Type, ref Volume);
            }
            // The base GetType answers OPAQUE for every id, so this test only passes when a
            // subclass overrides GetType.
            if (Volume >= MinVolume && GetType(Type) == VoxelTypes.FLUID)
                return true;
            return false;
        }

        /// <summary>
        /// Subtracts the block origin and divides by Scale to get a block-local voxel coordinate.
        /// The VectorI3 cast operator decides how fractions become whole numbers.
        /// </summary>
        public virtual VectorI3 GetVoxelFromWorldPosition(Vector3 WorldPosition, bool Remove = false)
        {
            return (VectorI3)((WorldPosition - this.WorldPosition) / Information.Scale);
        }

        /// <summary>
        /// Base classification for every voxel id. Fluid handling in HasFluid and in the height
        /// scans depends on subclasses overriding this.
        /// </summary>
        public virtual VoxelTypes GetType(byte Id)
        {
            return VoxelTypes.OPAQUE;
        }

        /// <summary>
        /// Adds this block's corner offset in voxels: with 16 voxels per axis, x=3 in block x=2 is
        /// world voxel 35.
        /// </summary>
        public int GetWorldVoxelX(int x) { return LocalPosition.x * Information.VoxelCountX + x; }
        public int GetWorldVoxelY(int y) { return LocalPosition.y * Information.VoxelCountY + y; }
        public int GetWorldVoxelZ(int z) { return LocalPosition.z * Information.VoxelCountZ + z; }

        /// <summary>
        /// Get the world position based on the x y z voxel position
        /// </summary>
        public virtual Vector3 GetWorldPosition(int x, int y, int z, bool AutoAlignToGround = true)
        {
            // X and Z are scaled and offset from the block origin. With AutoAlignToGround, Y comes
            // from the nearest non-fluid surface in the column (Type 0 accepts any solid id), and
            // it is -1 when no surface is found.
            return new Vector3(x * Information.Scale + WorldPosition.x,
                (AutoAlignToGround ? GetLowerOrUpperHeight(x, y, z, 0).y : y * Information.Scale + WorldPosition.y),
                z * Information.Scale + WorldPosition.z);
        }

        /// <summary>
        /// Get the world position based on the x y z voxel position, forced on the top of the ground
        /// </summary>
        public virtual Vector3 GetTopWorldPosition(int x, int y, int z, bool AutoAlignToGround = true)
        {
            // Like GetWorldPosition, but Y comes from GetTopLowerOrUpperHeight, which looks for a
            // filled voxel sitting directly above an empty one.
            return new Vector3(x * Information.Scale + WorldPosition.x,
                (AutoAlignToGround ? GetTopLowerOrUpperHeight(x, y, z, 0).y : y * Information.Scale + WorldPosition.y),
                z * Information.Scale + WorldPosition.z);
        }

        /// <summary>
        /// Get the world grid based voxel orientation
        /// </summary>
        public virtual VectorI3 GetWorldVoxel(VectorI3 CurrentVoxel)
        {
            // Adds the block's corner offset on each axis, the same sums as GetWorldVoxelX/Y/Z.
            CurrentVoxel.x += LocalPosition.x * Information.VoxelCountX;
            CurrentVoxel.y += LocalPosition.y * Information.VoxelCountY;
            CurrentVoxel.z += LocalPosition.z * Information.VoxelCountZ;
            return CurrentVoxel;
        }

        /// <summary>
        /// Get the height in world coordinates
        /// </summary>
        public Vector3 GetHeight(float x, float y, float z, byte Type)
        {
            // World coordinates are made block-local and cut to voxel indices with an int cast,
            // which rounds toward zero, so a slightly negative offset lands on index 0. This
            // overload samples one column only, without the four-column blend that
            // GetHeight(Vector3) applies.
            ITerrainBlock Block = null;
            x -= WorldPosition.x;
            y -= WorldPosition.y;
            z -= WorldPosition.z;
            return GetLowerOrUpperHeight(ref Block, (int)(x / Information.Scale), (int)(y / Information.Scale), (int)(z / Information.Scale), ref Type, null);
        }

        /// <summary>
        /// Get the height in world coordinates
        /// </summary>
        public Vector3 GetHeight(Vector3 Position, byte Type)
        {
            // Block is scratch here: the search fills it with the block where the surface was
            // found, and that value is dropped.
            ITerrainBlock Block = null;
            Position -= WorldPosition;
            return GetLocalHeight(ref Block, Position, ref Type);
        }

        /// <summary>
        /// Get the height in world coordinates with custom datas
        /// </summary>
        public Vector3 GetHeight(ref ITerrainBlock Block, Vector3 Position, ref byte Type, object CustomData = null)
        {
            Position -= WorldPosition;
            return GetLocalHeight(ref Block, Position, ref Type, CustomData);
        }

        /// <summary>
        /// Get the height in world coordinates with custom datas
        /// </summary>
        public Vector3 GetUpperHeight(ref ITerrainBlock Block, Vector3 Position, ref byte Type, object CustomData = null)
        {
            // Same as GetHeight, but searches upward only.
            Position -= WorldPosition;
            return GetLocalUpperHeight(ref Block, Position, ref Type, CustomData);
        }

        /// <summary>
        /// Get the height in world coordinates with custom datas
        /// </summary>
        public Vector3 GetLowerHeight(ref ITerrainBlock Block, Vector3 Position, ref byte Type, object CustomData = null)
        {
            // Same as GetHeight, but searches downward only.
            Position -= WorldPosition;
            return GetLocalLowerHeight(ref Block, Position, ref Type, CustomData);
        }

        /// <summary>
        /// Get the height in world coordinates with custom datas
        /// </summary>
        public Vector3 GetUpperHeight(ref ITerrainBlock Block, int x, int y, int z, ref byte Type, object CustomData = null)
        {            
            // Scans upward from y for the first surface. A surface is a voxel at least half full,
            // of type Type (or of any non-fluid type when Type is 0), where the voxel above is not
            // at least half full of the same type. A negative y is handed to the block below,
            // shifted up by one block height; without that block the scan starts at row 0.
            if (y < 0)
            {
                if (BottomBlock != null)
                    return BottomBlock.GetUpperHeight(ref Block, x, Information.VoxelCountY + y, z, ref Type);
                y = 0;
            }
            byte LastType = 0;
            byte CurrentType = 0;
            float LastVolume = 0;
            float CurrentVolume = 0;
            // Each recursive call overwrites Block, so afterwards it holds the block whose local
            // row is returned in x.
            Block = this;
            for (; y < Information.VoxelCountY; y++)
            {
                GetByteAndFloat(x, y, z, ref CurrentType, ref CurrentVolume);
                if (CurrentType != 0 && CurrentVolume >= 0.5f && (Type != 0 || GetType(CurrentType) != VoxelTypes.FLUID) && (Type==0 || CurrentType == Type))
                {
                    // The row above is read through the neighbor-aware accessor, so this block's
                    // top row checks row 0 of the block above.
                    GetByteAndFloat(x, y + 1, z, ref LastType, ref LastVolume);
                    // A different type above counts as empty, so a surface also forms where one
                    // type meets another.
                    if (LastType != CurrentType)
                        LastVolume = 0;
                    if (LastVolume < 0.5f)
                    {
                        // The result packs three values: x is the local row of the surface voxel,
                        // y is the world height (row base plus interpolated offset), and z is the
                        // volume above.
                        Vector3 tmp = new Vector3(-1, -1, -1);
                        Type = CurrentType;
                        tmp.x = y;
                        tmp.y = InterpolateHeight(LastVolume, CurrentVolume) + y * Information.Scale + WorldPosition.y;
                        tmp.z = LastVolume;
                        return tmp;
                    }
                }

            }
            // With no surface in this block, the scan continues from row 0 of the block above.
            // (-1,-1,-1) means none was found anywhere up the column, and callers test y == -1 for
            // that.
            if (TopBlock != null)
                return TopBlock.GetUpperHeight(ref Block, x, 0, z, ref Type, null);
            return new Vector3(-1, -1, -1);
        }

        /// <summary>
        /// Get the height in world coordinates with custom datas
        /// </summary>
        public Vector3 GetLowerHeight(ref ITerrainBlock Block, int x, int y, int z, ref byte Type, object CustomData = null)
        {
            // Downward counterpart of GetUpperHeight with the same surface test. A y at or above
            // the block height goes to the block above, or is clamped to the top row when there is
            // none.
            if (y >= Information.VoxelCountY)
            {
                if (TopBlock != null)
                    return TopBlock.GetLowerHeight(ref Block, x, y - Information.VoxelCountY, z, ref Type);
                y = Information.VoxelCountY - 1;
            }
            byte LastType = 0;
            byte CurrentType = 0;
            float LastVolume = 0;
            float CurrentVolume = 0;
            Block = this;
            for (; y >= 0; y--)
            {
                GetByteAndFloat(x, y, z, ref CurrentType, ref CurrentVolume);
                if (CurrentType != 0 && CurrentVolume >= 0.5f && (Type != 0 || GetType(CurrentType) != VoxelTypes.FLUID) && (Type==0 || CurrentType == Type))
                {
                    GetByteAndFloat(x, y + 1, z, ref LastType, ref LastVolume);
                    if(LastType!=CurrentType)
                        LastVolume = 0;
                    if (LastVolume < 0.5f)
                    {
                        Vector3 tmp = new Vector3(-1, -1, -1);
                        Type = CurrentType;
                        tmp.x = y;
                        tmp.y = InterpolateHeight( LastVolume, CurrentVolume) + y * Information.Scale + WorldPosition.y;
                        tmp.z = LastVolume;
                        return tmp;
                    }
                }
            }
            // Continue from the top row of the block below.
            if (BottomBlock != null)
                return BottomBlock.GetLowerHeight(ref Block, x, Information.VoxelCountY - 1, z, ref Type);
            return new Vector3(-1, -1, -1);
        }

        /// <summary>
        /// Returns how far above the base of the surface voxel the 0.5 volume level lies, in world
        /// units, as (1 - t) * Scale with t = (0.5 - TopVolume) / (CurrentVolume - TopVolume).
        /// Mathf.Lerp clamps t to 0..1. With TopVolume 0 and CurrentVolume 1, t is 0.5 and the
        /// offset is half a voxel; with CurrentVolume 0.5 it is 0.
        /// </summary>
        public virtual float InterpolateHeight(float TopVolume, float CurrentVolume)
        {
            return Mathf.Lerp(1, 0, (0.5f - TopVolume) / (CurrentVolume - TopVolume)) * Information.Scale;
        }

        /// <summary>
        /// Picks the search direction from the voxel at (x, y+1, z). If that voxel is solid and not
        /// fluid, the point is inside the ground, so it searches upward first; otherwise it
        /// searches downward first. Either way, a miss (y == -1) falls back to the other direction.
        /// </summary>
        public Vector3 GetLowerOrUpperHeight(ref ITerrainBlock Block, int x, int y, int z, ref byte Type, object CustomData = null)
        {
            Vector3 H = new Vector3(-1, -1, -1);
            byte LastType = 0;
            float LastVolume = 0;
            GetByteAndFloat(x, y + 1, z, ref LastType, ref LastVolume);
            if (LastType != 0 && LastVolume >= 0.5f && GetType(LastType) != VoxelTypes.FLUID)
            {
                H = GetUpperHeight(ref Block, x, y, z, ref Type, CustomData);
                if (H.y == -1)
                    return GetLowerHeight(ref Block, x, y, z, ref Type, CustomData);
                return H;
            }
            else
            {
                H = GetLowerHeight(ref Block, x, y, z, ref Type, CustomData);
                if (H.y == -1)
                    return GetUpperHeight(ref Block, x, y, z, ref Type, CustomData);
                return H;
            }
        }

        /// <summary>
        /// Samples the upper surface at the four columns around Position: A at (x,z), B at x+1, C
        /// at z+1 and D at both. It then blends them over one of two triangles of the cell. Type is
        /// passed by reference, so once a corner finds a surface, the later corners only match that
        /// type. A column with no surface borrows the highest of the other three.
        /// </summary>
        public virtual Vector3 GetLocalUpperHeight(ref ITerrainBlock Block, Vector3 Position, ref byte Type, object CustomData = null)
        {
            int PosX = (int)(Position.x / Information.Scale);
            int PosZ = (int)(Position.z / Information.Scale);
            int PosY = (int)(Position.y / Information.Scale);

            int PosX2 = PosX + 1;
            int PosZ2 = PosZ + 1;

            // dot is the sum of the fractional offsets inside the cell and picks the triangle:
            // below 1 it is the triangle at corner A, otherwise the one at D.
            float dot = (((Position.x / Information.Scale) - PosX) + ((Position.z / Information.Scale) - PosZ));

            Vector3 Result = GetUpperHeight(ref Block, PosX, PosY, PosZ, ref Type, CustomData);
            float A = Result.y;
            float B = GetUpperHeight(ref Block, PosX2, PosY, PosZ, ref Type, CustomData).y;
            float C = GetUpperHeight(ref Block, PosX, PosY, PosZ2, ref Type, CustomData).y;
            float D = GetUpperHeight(ref Block, PosX2, PosY, PosZ2, ref Type, CustomData).y;

            if (A == -1)
                A = Mathf.Max(B, C, D);
            if (B == -1)
                B = Mathf.Max(A, C, D);
            if (C == -1)
                C = Mathf.Max(B, A, D);
            if (D == -1)
                D = Mathf.Max(B, A, C);

            // Worked case: fractions 0.25 in x and 0.5 in z give dot 0.75, so height = A +
            // (B-A)*0.25 + (C-A)*0.5. Fractions 0.75 and 0.5 give dot 1.25, so height = D +
            // (B-D)*0.5 + (C-D)*0.25.
            if (dot < 1)
            {
                Result.y = A;
                Result.y += (B - A) * ((Position.x / Information.Scale) - PosX);
                Result.y += (C - A) * ((Position.z / Information.Scale) - PosZ);
            }
            else
            {
                Result.y = D;
                Result.y += (B - D) * (1.0f - ((Position.z / Information.Scale) - PosZ));
                Result.y += (C - D) * (1.0f - ((Position.x / Information.Scale) - PosX));
            }
            // Result keeps x and z from corner A's search; only y holds the blended height.
            return Result;
        }

        /// <summary>
        /// Same four-corner blend as GetLocalUpperHeight, but with downward searches.
        /// </summary>
        public virtual Vector3 GetLocalLowerHeight(ref ITerrainBlock Block, Vector3 Position, ref byte Type, object CustomData = null)
        {
            int PosX = (int)(Position.x / Information.Scale);
            int PosZ = (int)(Position.z / Information.Scale);
            int PosY = (int)(Position.y / Information.Scale);

            int PosX2 = PosX + 1;
            int PosZ2 = PosZ + 1;

            float dot = (((Position.x / Information.Scale) - PosX) + ((Position.z / Information.Scale) - PosZ));

            Vector3 Result = GetLowerHeight(ref Block, PosX, PosY, PosZ, ref Type, CustomData);
            float A = Result.y;
            float B = GetLowerHeight(ref Block, PosX2, PosY, PosZ, ref Type, CustomData).y;
            float C = GetLowerHeight(ref Block, PosX, PosY, PosZ2, ref Type, CustomData).y;
            float D = GetLowerHeight(ref Block, PosX2, PosY, PosZ2, ref Type, CustomData).y;

            if (A == -1)
                A = Mathf.Max(B, C, D);
            if (B == -1)
                B = Mathf.Max(A, C, D);
            if (C == -1)
                C = Mathf.Max(B, A, D);
            if (D == -1)
                D = Mathf.Max(B, A, C);

            if (dot < 1)
            {
                Result.y = A;
                Result.y += (B - A) * ((Position.x / Information.Scale) - PosX);
                Result.y += (C - A) * ((Position.z / Information.Scale) - PosZ);
            }
            else
            {
                Result.y = D;
                Result.y += (B - D) * (1.0f - ((Position.z / Information.Scale) - PosZ));
                Result.y += (C - D) * (1.0f - ((Position.x / Information.Scale) - PosX));
            }
            return Result;
        }

        /// <summary>
        /// Four-corner blend built on GetLowerOrUpperHeight, returning at once when corner A has no
        /// surface. Corners B, C and D are queried on Block at A's surface row (Result.x) rather
        /// than on this block at PosY, so they are searched near the surface A found, even when it
        /// lies in another block. Each call updates Block, so each later corner starts from the
        /// block where the previous one ended.
        /// </summary>
        public virtual Vector3 GetLocalHeight(ref ITerrainBlock Block, Vector3 Position, ref byte Type, object CustomData = null)
        {

            int PosX = (int)(Position.x / Information.Scale);
            int PosZ = (int)(Position.z / Information.Scale);
            int PosY = (int)(Position.y / Information.Scale);

            int PosX2 = PosX + 1;
            int PosZ2 = PosZ + 1;

            float dot = (((Position.x / Information.Scale) - PosX) + ((Position.z / Information.Scale) - PosZ));

            Vector3 Result = GetLowerOrUpperHeight(ref Block, PosX, PosY, PosZ, ref Type, CustomData);
            if (Result.y == -1)
                return Result;
            float A = Result.y;
            float B = Block.GetLowerOrUpperHeight(ref Block, PosX2, (int)Result.x, PosZ, ref Type, CustomData).y;
            float C = Block.GetLowerOrUpperHeight(ref Block, PosX, (int)Result.x, PosZ2, ref Type, CustomData).y;
            float D = Block.GetLowerOrUpperHeight(ref Block, PosX2, (int)Result.x, PosZ2, ref Type, CustomData).y;

            if (A == -1)
                A = Mathf.Max(Mathf.Max(B, C), D);
            if (B == -1)
                B = Mathf.Max(Mathf.Max(A, C), D);
            if (C == -1)
                C = Mathf.Max(Mathf.Max(B, A), D);
            if (D == -1)
                D = Mathf.Max(Mathf.Max(B, A), C);

            if (dot < 1)
            {
                Result.y = A;
                Result.y += (B - A) * ((Position.x / Information.Scale) - PosX);
                Result.y += (C - A) * ((Position.z / Information.Scale) - PosZ);
            }
            else
            {
                Result.y = D;
                Result.y += (B - D) * (1.0f - ((Position.z / Information.Scale) - PosZ));
                Result.y += (C - D) * (1.0f - ((Position.x / Information.Scale) - PosX));
            }
            return Result;
        }

        /// <summary>
        /// Convenience overloads with a throwaway Block and a by-value Type: the caller gets the
        /// height but not the matched type or block.
        /// </summary>
        public Vector3 GetLowerHeight(int x, int y, int z, byte Type)
        {
            ITerrainBlock Block = null;
            return GetLowerHeight(ref Block, x, y, z, ref Type);
        }

        public Vector3 GetUpperHeight(int x, int y, int z, byte Type)
        {
            ITerrainBlock Block = null;
            return GetUpperHeight(ref Block, x, y, z, ref Type);
        }

        public Vector3 GetLowerOrUpperHeight(int x, int y, int z, byte Type)
        {
            ITerrainBlock Block = null;
            return GetLowerOrUpperHeight(ref Block, x, y, z, ref Type);
        }

        public Vector3 GetLowerHeight(Vector3 Position, byte Type)
        {
            ITerrainBlock Block = null;
            return GetLowerHeight(ref Block, Position, ref Type);
        }

        public Vector3 GetUpperHeight(Vector3 Position, byte Type)
        {
            ITerrainBlock Block = null;
            return GetUpperHeight(ref Block, Position, ref Type);
        }

        public Vector3 GetTopLowerOrUpperHeight(int x, int y, int z, byte Type)
        {
            ITerrainBlock Block = null;
            return GetTopLowerOrUpperHeight(ref Block, x, y, z, ref Type);
        }

        /// <summary>
        /// Top-surface counterpart of GetHeight: the world position is made block-local and blended
        /// by GetTopLocalHeight.
        /// </summary>
        public Vector3 GetTopHeight(ref ITerrainBlock Block, Vector3 Position, ref byte Type, object CustomData = null)
        {
            Position -= WorldPosition;
            return GetTopLocalHeight(ref Block, Position, ref Type, CustomData);
        }

        /// <summary>
        /// Scans upward for a voxel that is empty or under half full with a voxel at least half
        /// full directly above it. When Type is 0, the filled voxel must not be fluid. A nonzero
        /// Type only lifts that fluid check and, unlike GetUpperHeight, does not require the types
        /// to match. Type is set to the found type only if it was 0.
        /// </summary>
        public Vector3 GetTopUpperHeight(ref ITerrainBlock Block, int x, int y, int z, ref byte Type, object CustomData = null)
        {
            if (y < 0)
            {
                if (BottomBlock != null)
                    return BottomBlock.GetTopUpperHeight(ref Block, x, Information.VoxelCountY + y, z, ref Type, null);
                y = 0;
            }
            byte LastType = 0;
            byte CurrentType = 0;
            float LastVolume = 0;
            float CurrentVolume = 0;
            Block = this;
            for (; y < Information.VoxelCountY; y++)
            {
                GetByteAndFloat(x, y, z, ref CurrentType, ref CurrentVolume);
                if (CurrentType == 0 || CurrentVolume < 0.5f)
                {
                    GetByteAndFloat(x, y + 1, z, ref LastType, ref LastVolume);
                    if (LastType != 0 && LastVolume >= 0.5f && (Type != 0 || GetType(LastType)!=VoxelTypes.FLUID))
                    {
                        if (Type == 0)
                            Type = LastType;
                        // When the filled voxel is of another type, LastVolume becomes 0, so with
                        // CurrentVolume below 0.5 the interpolation's t is at least 1. The height
                        // is then exactly the base of row y.
                        if (LastType != CurrentType)
                            LastVolume = 0;
                        Vector3 tmp = new Vector3(-1, -1, -1);
                        tmp.x = y;
                        tmp.y = InterpolateHeight(LastVolume, CurrentVolume) + y * Information.Scale + WorldPosition.y;
                        tmp.z = LastVolume;
                        return tmp;
                    }
                }
            }
            // Continue from row 0 of the block above.
            if (TopBlock != null)
                return TopBlock.GetTopUpperHeight(ref Block, x, 0, z, ref Type, null);
            return new Vector3(-1, -1, -1);
        }

        /// <summary>
        /// Downward counterpart of GetTopUpperHeight with the same test. A y at or above the block
        /// height goes to the block above, or is clamped to the top row.
        /// </summary>
        public Vector3 GetTopLowerHeight(ref ITerrainBlock Block, int x, int y, int z, ref byte Type, object CustomData = null)
        {
            if (y >= Information.VoxelCountY)
            {
                if (TopBlock != null)
                    return TopBlock.GetTopLowerHeight(ref Block, x, y - Information.VoxelCountY, z, ref Type, null);
                y = Information.VoxelCountY -1;
            }
            byte LastType = 0;
            byte CurrentType = 0;
            float LastVolume = 0;
            float CurrentVolume = 0;
            Block = this;
            for (; y >= 0; y--)
            {
                GetByteAndFloat(x, y, z, ref CurrentType, ref CurrentVolume);
                if (CurrentType == 0 || CurrentVolume < 0.5f)
                {
                    GetByteAndFloat(x, y + 1, z, ref LastType, ref LastVolume);
                    if (LastType != 0 && LastVolume >= 0.5f && (Type != 0 || GetType(LastType) != VoxelTypes.FLUID))
                    {
                        if (Type == 0)
                            Type = LastType;
                        if (LastType != CurrentType)
                            LastVolume = 0;
                        Vector3 tmp = new Vector3(-1, -1, -1);
                        tmp.x = y;
                        tmp.y = InterpolateHeight(LastVolume, CurrentVolume) + y * Information.Scale + WorldPosition.y;
                        tmp.z = LastVolume;
                        return tmp;
                    }
                }
            }
            if (BottomBlock != null)
                return BottomBlock.GetTopLowerHeight(ref Block, x, Information.VoxelCountY - 1, z, ref Type, null);
            return new Vector3(-1, -1, -1);
        }

        /// <summary>
        /// Chooses the direction from the voxel above. If it is solid and not fluid, the upward
        /// search starts at y+1 itself; otherwise the downward search starts at y. A miss tries the
        /// other direction.
        /// </summary>
        public Vector3 GetTopLowerOrUpperHeight(ref ITerrainBlock Block, int x, int y, int z, ref byte Type, object CustomData = null)
        {
            Vector3 H = new Vector3(-1, -1, -1);
            byte LastType = 0;
            float LastVolume = 0;
            GetByteAndFloat(x, y + 1, z, ref LastType, ref LastVolume);
            if (LastType != 0 && LastVolume >= 0.5f && GetType(LastType) != VoxelTypes.FLUID)
            {
                H = GetTopUpperHeight(ref Block, x, y + 1, z, ref Type, CustomData);
                if (H.y == -1)
                    return GetTopLowerHeight(ref Block, x, y, z, ref Type, CustomData);
                return H;
            }
            H = GetTopLowerHeight(ref Block, x, y, z, ref Type, CustomData);
            if (H.y == -1)
                return GetTopUpperHeight(ref Block, x, y + 1, z, ref Type, CustomData);
            return H;
        }

        /// <summary>
        /// Same four-corner blend as GetLocalHeight, but with the top-surface searches; corners B,
        /// C and D run on Block at A's row.
        /// </summary>
        public virtual Vector3 GetTopLocalHeight(ref ITerrainBlock Block, Vector3 Position, ref byte Type, object CustomData = null)
        {
            int PosX = (int)(Position.x / Information.Scale);
            int PosZ = (int)(Position.z / Information.Scale);
            int PosY = (int)(Position.y / Information.Scale);

            int PosX2 = PosX + 1;
            int PosZ2 = PosZ + 1;

            float dot = (((Position.x / Information.Scale) - PosX) + ((Position.z / Information.Scale) - PosZ));

            Vector3 Result = GetTopLowerOrUpperHeight(ref Block, PosX, PosY, PosZ, ref Type, CustomData);
            if (Result.y == -1)
                return Result;
            float A = Result.y;
            float B = Block.GetTopLowerOrUpperHeight(ref Block, PosX2, (int)Result.x, PosZ, ref Type, CustomData).y;
            float C = Block.GetTopLowerOrUpperHeight(ref Block, PosX, (int)Result.x, PosZ2, ref Type, CustomData).y;
            float D = Block.GetTopLowerOrUpperHeight(ref Block, PosX2, (int)Result.x, PosZ2, ref Type, CustomData).y;

            if (A == -1)
                A = Mathf.Max(Mathf.Max(B, C), D);
            if (B == -1)
                B = Mathf.Max(Mathf.Max(A, C), D);
            if (C == -1)
                C = Mathf.Max(Mathf.Max(B, A), D);
            if (D == -1)
                D = Mathf.Max(Mathf.Max(B, A), C);

            if (dot < 1)
            {
                Result.y = A;
                Result.y += (B - A) * ((Position.x / Information.Scale) - PosX);
                Result.y += (C - A) * ((Position.z / Information.Scale) - PosZ);
            }
            else
            {
                Result.y = D;
                Result.y += (B - D) * (1.0f - ((Position.z / Information.Scale) - PosZ));
                Result.y += (C - D) * (1.0f - ((Position.x / Information.Scale) - PosX));
            }
            return Result;
        }

    	/// <summary>
    	/// Predicate that lets outside code mark a block-local voxel as occupied, whatever its
    	/// stored volume.
    	/// </summary>
    	public delegate bool HasVolumeDelegate(int x, int y, int z);

        /// <summary>
        /// Per-block list: the same delegate can be added more than once, and each RemoveHasVolume
        /// call takes out one occurrence.
        /// </summary>
        public List<HasVolumeDelegate> HasVolumeFunctions = new List<HasVolumeDelegate>();

        public void RegisterHasVolume(HasVolumeDelegate Del)
        {
            HasVolumeFunctions.Add(Del);
        }

        public void RemoveHasVolume(HasVolumeDelegate Del)
        {
            HasVolumeFunctions.Remove(Del);
        }

        /// <summary>
        /// Returns true as soon as any predicate does, checking them in registration order; with
        /// none registered, the result is false.
        /// </summary>
        public bool HasRegisterVolume(int x, int y, int z)
        {
            for (int i = 0; i < HasVolumeFunctions.Count; i++)
                if (HasVolumeFunctions[i](x, y, z))
                    return true;
            return false;
        }

        /// <summary>
        /// Hook for subclasses to shift a position; the base leaves x, y and z unchanged.
        /// </summary>
        public virtual void GetPositionOffset(ref float x, ref float y, ref float z)
        {

        }

        /// <summary>
        /// Pool reset: marks the block closed and not generated, and Init clears both flags again
        /// on reuse.
        /// </summary>
        public override void Clear()
        {
            Generated = false;
            Closed = true;
        }

        public override string ToString()
        {
            // Builds a file-style name from the block indices, for example block (1,0,2) gives
            // Terrain-[1,0,2].bin.
            return "Terrain-[" + LocalPosition.x + "," + LocalPosition.y + "," + LocalPosition.z + "].bin";
        }
    	
    }
}
