/*
 * Places grass objects on terrain surfaces after the height map has been built. Init links the
 * placement rules to their noise container and to the GrassInfo entries by name.
 * OnTerrainDataCreate makes sure each terrain block carries a GrassDatas store tagged with this
 * generator's UID. Generate walks the "Grounds" and "TopGrounds" positions that HeightMapGenerator
 * stored in the BiomeData, together with its per-column biome and ground arrays, and picks objects
 * through SelectObjectToApply. Those lists and arrays must exist before Generate runs.
 * OnModifyVoxel clears the grass entry of a voxel when that voxel is edited.
 */
namespace TerrainEngine
{
    using System.Collections.Generic;

    [System.Serializable]
    public class GrassGenerator : IWorldGenerator
    {
        /// <summary>
        /// Its two values are passed, with every candidate column, to ObjectsRequirements.IsValid
        /// along with the shared random generator.
        /// </summary>
        public VectorI2 Density;

        /// <summary>
        /// Each entry's position in this list becomes its ObjectId during Init, so reordering the
        /// list changes the ids.
        /// </summary>
        public List<GrassInfo> GrassObjects;

        /// <summary>
        /// Placement rules; Init fills in each rule's Object by matching its Name against
        /// GrassObjects.
        /// </summary>
        public NoiseObjectsContainer ObjectsRequirements;

        public NoisesContainer RequirementNoises;

        public override void Init()
        {
            // This must be set before ObjectsRequirements.Init runs at the end of this method,
            // because that call receives only the seed.
            this.ObjectsRequirements.Container = this.RequirementNoises;

            for (int i = 0; i < this.GrassObjects.Count; i++)
            {
                this.GrassObjects[i].RandomScale.Init();
                // Ids start at 0 for the first entry and follow list order.
                this.GrassObjects[i].ObjectId = i;
            }

            foreach (NoiseObjects requirements in this.ObjectsRequirements.NoisesObjects)
            {
                foreach (NoiseObject obj in requirements.Objects)
                {
                    // GetInfo returns null when no entry has this name, and the rule then keeps a
                    // null Object.
                    obj.Object = this.GetInfo(obj.Name);
                    // A GroundType of -1 marks the rule as unset. It is widened to ground type 0,
                    // heights 0 to 999 and opaque voxels.
                    if (obj.GroundType == -1)
                    {
                        obj.GroundType = 0;

                        obj.MaxHeight = 999;
                        obj.MinHeight = 0;

                        obj.VoxelType = VoxelTypes.OPAQUE;
                    }
                }
            }

            // This runs last so that the rules it initialises already have their objects and
            // defaults.
            this.ObjectsRequirements.Init(this.Information.IntSeed);
        }

        public override void OnTerrainDataCreate(TerrainDatas Data)
        {
            // Grass data already registered under DataName is reused, so creating the block again
            // does not replace stored grass.
            GrassDatas grassData = Data.GetCustomData<GrassDatas>(this.DataName);

            if (grassData == null)
            {
                grassData = new GrassDatas();
                Data.RegisterCustomData(this.DataName, grassData);
            }
            // The UID is written on every call, including for reused data.
            grassData.UID = this.UID;
        }

        /// <summary>
        /// This is a linear search on exact name equality. The first match wins when names repeat,
        /// and null is returned when nothing matches.
        /// </summary>
        public GrassInfo GetInfo(string Name)
        {
            foreach (GrassInfo info in this.GrassObjects)
            {
                if (info.Name == Name)
                {
                    return info;
                }
            }
            return null;
        }

        public override bool Generate(
            TerrainDatas Block,
            BiomeData Data,
            IWorldGenerator.HasTimeDelegate HasTime)
        {
            // This is expected to exist because OnTerrainDataCreate registered it for the block.
            GrassDatas grassData = Block.GetCustomData<GrassDatas>(this.DataName);
            NoiseBuilder[] biomes
                = Data.GetBiomes(Block.Informations.VoxelCountX, Block.Informations.VoxelCountZ);
            int[] topGrounds
                = Data.GetGrounds(Block.Informations.VoxelCountX, Block.Informations.VoxelCountZ);

            // Both lists are written by the last stage of HeightMapGenerator. When one is null,
            // its pass below is skipped.
            List<VectorI3> grounds = Data.GetCustomData("Grounds") as List<VectorI3>;
            List<VectorI3> topGroundsPositions = Data.GetCustomData("TopGrounds") as List<VectorI3>;

            // caching data
            int Height0Y = (int)(this.Information.WorldGroundLevel / this.Information.Scale);

            int VoxelY = 0;
            byte Type = 0;
            VoxelTypes block;
            // The seed depends only on block position and world seed. Every IsValid and placement
            // call below draws from this one stream, so the visiting order of positions affects
            // the results.
            FastRandom r = new FastRandom(Block.Position.x + Block.Position.y - Block.Position.z * Block.Informations.IntSeed);

            NoiseBuilder VoxelBuilder;
            int LocalY = Block.WorldY;

            int WorldX;
            int WorldY;
            int WorldZ;

            int LocalSurfaceHeight;
            int XZ2D = 0;

            if (grounds != null)
            {
                foreach (VectorI3 position in grounds)
                {
                    // Column index into the per-column arrays, computed as x times VoxelCountZ
                    // plus z. With VoxelCountZ 16, position (3, y, 5) gives 53.
                    VoxelBuilder = biomes[XZ2D = position.x * this.Information.VoxelCountZ + position.z];

                    // Density and a random draw decide whether this ground column gets a candidate
                    // at all.
                    if (this.ObjectsRequirements.IsValid(VoxelBuilder, r, this.Density.x, this.Density.y))
                    {
                        WorldX = Block.GetWorldX(position.x);
                        WorldY = Block.GetWorldY(position.y);
                        WorldZ = Block.GetWorldZ(position.z);
                        // VoxelY is the height above world ground level. LocalSurfaceHeight is the
                        // distance from the column's top ground height.
                        VoxelY = WorldY - Height0Y;
                        LocalSurfaceHeight = WorldY - topGrounds[XZ2D];
                        Type = Block.GetByte(position.x, position.y, position.z);
                        // The palette lookup gives the voxel kind for the byte type found at the
                        // ground position.
                        block = this.Palette[Type].VoxelType;
                        this.SelectObjectToApply(
                            grassData,
                            this.ObjectsRequirements,
                            block,
                            position.x,
                            position.y,
                            position.z,
                            WorldX,
                            WorldY,
                            WorldZ,
                            VoxelY,
                            LocalSurfaceHeight,
                            Type,
                            r,
                            ref Data.SelectedObjects,
                            VoxelBuilder,
                            HeightSides.BOTTOM);

                        // This applies only when the block's vertical span contains the
                        // ground-level row. For example, WorldY 0, 32 voxels tall and Height0Y 10
                        // passes and gives VoxelLocalY 10.
                        if (LocalY <= Height0Y && LocalY + Block.VoxelCountY > Height0Y)
                        {
                            int VoxelLocalY = Height0Y - LocalY;
                            // A nonzero grass byte in that row means something is already placed
                            // there, so the loop moves on to the next position.
                            if (grassData.GetByte(position.x, VoxelLocalY, position.z) != 0)
                            {
                                continue;
                            }
                            Type = Block.GetByte(position.x, VoxelLocalY, position.z);
                            // A second placement at the ground-level row happens only if that
                            // voxel is fluid. It still passes the world coordinates of the
                            // original ground position.
                            if ((block = this.Palette[Type].VoxelType) == VoxelTypes.FLUID)
                            {
                                this.SelectObjectToApply(
                                    grassData,
                                    this.ObjectsRequirements,
                                    block,
                                    position.x,
                                   VoxelLocalY,
                                    position.z,
                                    WorldX,
                                    WorldY,
                                    WorldZ,
                                    VoxelY,
                                    LocalSurfaceHeight,
                                    Type,
                                    r,
                                    ref Data.SelectedObjects,
                                    VoxelBuilder,
                                    HeightSides.BOTTOM);
                            }
                        }
                    }
                }
            }

            if (topGroundsPositions != null)
            {
                foreach (VectorI3 position in topGroundsPositions)
                {
                    // Same column index as in the ground pass above.
                    VoxelBuilder = biomes[XZ2D = position.x * this.Information.VoxelCountZ + position.z];

                    if (this.ObjectsRequirements.IsValid(VoxelBuilder, r, this.Density.x, this.Density.y))
                    {
                        WorldX = Block.GetWorldX(position.x);
                        WorldY = Block.GetWorldY(position.y);
                        WorldZ = Block.GetWorldZ(position.z);

                        VoxelY = WorldY - Height0Y;
                        LocalSurfaceHeight = WorldY - topGrounds[XZ2D];

                        Type = Block.GetByte(position.x, position.y, position.z);
                        block = this.Palette[Type].VoxelType;
                        // Top grounds are solid voxels with open space beneath them, so objects
                        // here are attached with HeightSides.TOP.
                        this.SelectObjectToApply(
                            grassData,
                            this.ObjectsRequirements,
                            block,
                            position.x,
                            position.y,
                            position.z,
                            WorldX,
                            WorldY,
                            WorldZ,
                            VoxelY,
                            LocalSurfaceHeight,
                            Type,
                            r,
                            ref Data.SelectedObjects,
                            VoxelBuilder,
                            HeightSides.TOP);
                    }
                }
            }

            // Always reports finished, so the world moves to the next generator after a single
            // call.
            return true;
        }

        public override bool OnModifyVoxel(
            TerrainBlockServer Block,
            uint TObject,
            byte Type,
            float Volume,
            byte NewType,
            float NewVolume,
            ushort x,
            ushort y,
            ushort z)
        {
            GrassDatas grassData = Block.Voxels.GetCustomData<GrassDatas>(this.DataName);
            // A null column means this voxel has no grass to clear.
            GrassData[] grassDataColumn = grassData.GetData(x, y, z);
            if (grassDataColumn == null)
            {
                return true;
            }
            // The flattened voxel index from the block information selects the entry inside the
            // returned array.
            int mapIndex = Block.Information.GetVoxelFlatten(x, y, z);
            if (grassDataColumn[mapIndex].Id != 0)
            {
                // Both id and orientation are reset to 0. The method returns true whether or not
                // anything was cleared.
                grassDataColumn[mapIndex].Id = grassDataColumn[mapIndex].Orientation = 0;
            }
            return true;
        }
    }
}
