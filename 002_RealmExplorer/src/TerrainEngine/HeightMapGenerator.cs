/*
 * Builds terrain voxels from a global height noise, with optional river waterfalls and extra depth
 * layers, then finds the surface voxels that later generators use. Init prepares the noises and
 * resolves block names to palette ids. Generate is a three-stage machine kept in
 * BiomeData.InternalState. Stage 0 fills columns and can pause between x slices when HasTime
 * reports no time left. Stage 1 lets every registered generator run OnCustomGenerate. Stage 2
 * scans the block for ground and top-ground positions. Results are shared through BiomeData custom
 * data such as "TempDatas", "TempTypes", "TempRivers", "Grounds" and "TopGrounds", and through the
 * biome and ground arrays.
 */
namespace TerrainEngine
{
    using System.Collections.Generic;

    using UnityEngine;

    [System.Serializable]
    public class HeightMapGenerator : IWorldGenerator
    {
        /// <summary>
        /// El mundo generara el efecto de cascada para los rios?
        /// </summary>
        public bool GenerateWaterfall = false;

        /// <summary>
        /// El mundo generara los ground points de la parte superior del terreno?
        /// </summary>
        public bool GenerateGroundPoints = true;

        /// <summary>
        /// El mundo no podra destruir los bloques inferiores?
        /// </summary>
        public bool UndergroundIndestructible = true;

        /// <summary>
        /// Its x and z are added to world coordinates before sampling height and river noise, and
        /// its y is added to the height value.
        /// </summary>
        public VectorI3 WorldOffset = new VectorI3(5000, 0, 5000);

        /// <summary>
        /// Divided by Scale into a voxel height in Generate. Voxels at or below it are filled solid
        /// in stage 0 whatever the height noise says.
        /// </summary>
        public int Ground0Y = 9984;

        public HeightMapLayer[] HeightLayers;

        public NoisesContainer Container; // Main Noise

        /// <summary>
        /// Init sets each object's GroundType from its block name. GetGroundType then tries the
        /// groups in list order.
        /// </summary>
        public NoiseObjectsContainer NoiseTypes; // Used Noises to assign the object type at HeightMap

        /// <summary>
        /// The base period of the waterfall steps cut in GetHeight. The river Perlin adds further
        /// multiples of it.
        /// </summary>
        public int WaterfallRandomHeight = 6; // Random height added after be a waterfall

        /// <summary>
        /// Pushed into a column's NoiseBuilder when the column lies in a river. A NoiseObjects
        /// group whose NoiseName is "Rivers" hashes to the same value and so matches.
        /// </summary>
        public static int RiverHashCode = "Rivers".GetHashCode();

        /// <summary>
        /// Noise base.
        /// </summary>
        private LibNoise.IModule GlobalNoise;

        private LibNoise.IModule GlobalCaves;

        private LibNoise.IModule RiversNoise;

        private LibNoise.Perlin RiversPerlin;

        private LibNoise.FastBillow pGen8 = new LibNoise.FastBillow();

        private LibNoise.Perlin pCave = new LibNoise.Perlin();

        public override void Init()
        {
            // Build Main Noise (the terrain height)
            this.GlobalNoise = this.Container.GetGlobalNoise(this.Information.IntSeed);

            //Build Caves
            this.GlobalCaves = new LibNoise.Perlin();
            // The plain Perlin created on the previous line is wrapped so that its input
            // coordinates are scaled by the world Scale.
            this.GlobalCaves = new LibNoise.Modifiers.ScaleInput(
                this.GlobalCaves,
                this.Information.Scale,
                this.Information.Scale,
                this.Information.Scale);

            // Build Rivers
            this.RiversNoise = new LibNoise.Billow { OctaveCount = 1 };
            // RiversPerlin decides where rivers may appear and also varies waterfall step heights.
            // RiversNoise gives the river value itself.
            this.RiversPerlin = new LibNoise.Perlin { OctaveCount = 1 };

            // Build Noises Objects
            this.NoiseTypes.Container = this.Container;
            // NoiseTypes.Init runs before the hash and ground-type loop below fills in its
            // objects.
            this.NoiseTypes.Init(this.Information.IntSeed);

            foreach (NoiseObjects baseTp in this.NoiseTypes.NoisesObjects)
            {
                // The hash is cached so GetGroundType can test the builder without hashing strings
                // for every voxel.
                baseTp.NoiseNameHasCode = baseTp.NoiseName.GetHashCode();

                foreach (NoiseObject obj in baseTp.Objects)
                {
                    obj.GroundType = this.GetBlock(obj.Name);
                }
            }

            if (this.HeightLayers != null)
            {
                // Build HeightLayers
                foreach (HeightMapLayer layer in this.HeightLayers)
                {
                    layer.Init();
                    // The layer's block name is resolved to a palette id once, here.
                    layer.VoxelID = this.GetBlock(layer.VoxelName);
                }
            }

            pGen8.OctaveCount = 5;
            pGen8.Lacunarity = 1.75;
            pGen8.Persistence = 0.75;

            pCave.OctaveCount = 2;
            pCave.Lacunarity = 1.75;
            pCave.Persistence = 0.75;
        }

        /// <summary>
        /// Returns the biome type at chunk space x and z
        /// </summary>
        public byte GetGroundType(NoiseBuilder Builder, int WorldX, int WorldZ, int Height, int Depth)
        {
            int i = 0; int q;

            int Value = 1;
            NoiseObjects baseTp = null;

            // Groups are tried in list order, and only groups whose noise hash was recorded in the
            // builder are checked. The first object returning a nonzero id decides the type; if
            // none does, the type is 1.
            for (i = 0; i < this.NoiseTypes.NoisesObjects.Count; i++)
            {
                baseTp = this.NoiseTypes.NoisesObjects[i];

                if (Builder.Contains(baseTp.NoiseNameHasCode))
                {
                    for (q = 0; q < baseTp.Objects.Count; q++)
                    {
                        if ((Value = baseTp.Objects[q].IsValid(WorldX, WorldZ, Height, Depth)) != 0)
                        {
                            return (byte)Value;
                        }
                    }
                }
            }

            return 1;
        }

        public float GetRiver(int x, int z)
        {
            // Rivers appear only where the low-frequency Perlin exceeds 0.5. There the Billow
            // value, sampled at four times the frequency, is returned. Elsewhere the result is 1,
            // which is positive and so never counts as river in GetHeight.
            return this.RiversPerlin.GetValue(x * 0.01f, 0, z * 0.01f, null) > 0.5d
                        ? (float)this.RiversNoise.GetValue(x * 0.04f, 0, z * 0.04f, null)
                        : 1;
        }

        public void GetRivers(ref float[,] TempRivers, int WorldX, int WorldZ, int SizeX, int SizeZ)
        {
            if (TempRivers == null)
            {
                // A new array gets a one-voxel border on every side so GetHeight can read diagonal
                // neighbours of edge columns. An array that is passed in is reused as it is.
                TempRivers = new float[SizeX + 2, SizeZ + 2];
            }

            for (int x = 0; x < SizeX + 2; x++)
            {
                for (int z = 0; z < SizeZ + 2; z++)
                {
                    // Cell [x, z] holds world column (WorldX + x - 1, WorldZ + z - 1), so cell [1,
                    // 1] is the block's first column.
                    TempRivers[x, z] = this.GetRiver(WorldX + x - 1, WorldZ + z - 1);
                }
            }
        }

        /// <summary>
        /// Returns the logic height at world space x and z
        /// </summary>
        public void GetHeight(
            int x,
            int z,
            int WorldX,
            int WorldZ,
            int GroundLevel,
            NoiseBuilder Builder,
            float[,] TempRivers,
            ref float Noise,
            ref float depth,
            ref bool Water)
        {
            // Clearing lets GlobalNoise record afresh which noises contribute to this column.
            Builder.Clear();
            Water = false;

            // The base height comes from the global noise at the offset position, plus
            // WorldOffset.y.
            Noise = (float)this.GlobalNoise.GetValue(
                WorldX + this.WorldOffset.x,
                0,
                WorldZ + this.WorldOffset.z,
                Builder) + this.WorldOffset.y;

            // Rio
            if (Noise > 0 && this.GenerateWaterfall)
            {
                // The +1 moves into the bordered river array.
                depth = TempRivers[x + 1, z + 1];

                if (depth < 0)
                {
                    // Negative river values mark the column as river.
                    Builder.Append(RiverHashCode);

                    // If any diagonal neighbour has a positive value, the column sits on the river
                    // edge. It is raised by 0.7 and gets no water.
                    if (TempRivers[(x + 1) + 1, (z + 1) + 1] > 0
                        || TempRivers[(x + 1) + 1, (z - 1) + 1] > 0
                        || TempRivers[(x - 1) + 1, (z + 1) + 1] > 0
                        || TempRivers[(x - 1) + 1, (z - 1) + 1] > 0)
                    {
                        //Si cerca de este punto corre un rio no Generes una cascada.
                        Noise += 0.7f;
                        Water = false;
                    }
                    else
                    {
                        // The step is WaterfallRandomHeight plus that value times the truncated
                        // river Perlin plus one. For example, with 6 and Perlin 0.3 the step is 6
                        // + 1 * 6 = 12; with Noise 15 and GroundLevel 5, depth is 20 % 12 = 8 and
                        // Noise becomes 7.
                        depth = (Noise + GroundLevel)
                                    % (this.WaterfallRandomHeight
                                        + (int)(this.RiversPerlin.GetValue(WorldX * 0.001f, Noise * 0.01f, WorldZ * 0.001f, null) + 1)
                                        * this.WaterfallRandomHeight);

                        if (Noise - depth > 0)
                        {
                            Noise -= depth;
                            Water = true;
                        }
                        else
                        {
                            // When the cut would reach zero or below, the column is flattened to 0
                            // but is still marked as water.
                            Noise = 0;
                            Water = true;
                        }
                    }
                }
                else
                {
                    Water = false;
                }
            }

            // Prevenir cortes de agua del río.
            if (Water)
            {
                // Water columns get one extra unit of height.
                Noise += 1;
            }
        }

        public override bool Generate(TerrainDatas Block, BiomeData Data, IWorldGenerator.HasTimeDelegate HasTime)
        {
            int i = 0, q = 0;
            int WorldZ = 0;

            float[] TempDatas = null;
            // One value per column: the volume of the row just above the block top. Stage 2 reads
            // it to judge the top row.
            if (this.GenerateGroundPoints)
            {
                TempDatas = Data.GetCustomData("TempDatas") as float[];
                if (TempDatas == null)
                {
                    TempDatas = new float[Block.VoxelCountX * Block.VoxelCountZ];
                    Data.SetCustomData("TempDatas", TempDatas);
                }
            }

            // Stage 0 fills every column's voxels from the height noise.
            if (Data.InternalState == 0)
            {
                int k, Q, z;

                // Caching Data
                int[] tGrounds = null;
                float[,] tRivers = null;

                NoiseBuilder[] Biomes = null;

                if (this.GenerateGroundPoints)
                {
                    tGrounds = Data.GetGrounds(
                        Block.Informations.VoxelCountX,
                        Block.Informations.VoxelCountZ);
                }
                // If not need the Biomes because not use Grounds only use Biomes at Custom generations
                NoiseBuilder Biome = null;

                // Each column's ground type at height 0 and depth 0, stored for other generators.
                byte[] TempTypes = Data.GetCustomData("TempTypes") as byte[];
                if (TempTypes == null)
                {
                    TempTypes = new byte[Information.VoxelCountX * Information.VoxelCountZ];
                    Data.SetCustomData("TempTypes", TempTypes);
                }

                if (this.GenerateWaterfall)
                {
                    // Reuses the river array stored on an earlier call, if any, and stores it
                    // back.
                    tRivers = Data.GetCustomData("TempRivers") as float[,];
                    this.GetRivers(
                        ref tRivers,
                        Block.WorldX + this.WorldOffset.x,
                        Block.WorldZ + this.WorldOffset.z,
                        Block.VoxelCountX,
                        Block.VoxelCountZ);

                    Data.SetCustomData("TempRivers", tRivers);

                }

                if (this.GenerateGroundPoints)
                {
                    Biomes = Data.GetBiomes(Block.Informations.VoxelCountX, Block.Informations.VoxelCountZ);
                }
                else
                {
                    // Without ground points, one builder is shared by all columns and no ground
                    // heights are recorded.
                    Biome = new NoiseBuilder();
                }

                bool isWater = false;
                bool isEmpty = false;

                byte t = 0;
                int Height0Y = (int)(this.Information.WorldGroundLevel / this.Information.Scale);
                // This local shadows the field and is the same value in voxel units.
                int Ground0Y = (int)(this.Ground0Y / this.Information.Scale);

                float Height = 0;
                float Depth = 0;

                int VoxelHeight;

                int LayerCount = this.HeightLayers != null ? this.HeightLayers.Length : 0;

                int WorldX = 0;
                int XZ2D = 0;

                // Starts at Data.x so that a stage paused for lack of time resumes at the next
                // unfinished x slice.
                for (i = Data.x; i < Block.VoxelCountX; i++)
                {
                    WorldX = Block.GetWorldX(i);

                    for (z = 0; z < Block.VoxelCountZ; z++)
                    {
                        WorldZ = Block.GetWorldZ(z);
                        t = 0;

                        XZ2D = i * this.Information.VoxelCountZ + z;

                        // Prepare data
                        if (this.GenerateGroundPoints)
                        {
                            TempDatas[XZ2D] = 0;

                            if ((Biome = Biomes[XZ2D]) == null)
                            {
                                Biomes[XZ2D] = Biome = new NoiseBuilder();
                            }
                            else
                            {
                                Biome.Clear();
                            }
                            this.GetHeight(i, z, WorldX, WorldZ, Height0Y, Biome, tRivers, ref Height, ref Depth, ref isWater);

                            // A water column whose height truncates to 1 is lowered by one.
                            if (isWater && (int)Height == 1)
                            {
                                --Height;
                            }
                            // The ground height rounds down one voxel when the fraction is under
                            // 0.5 and is never below Height0Y. With Height0Y 10, a Height of 4.3
                            // gives 13 and 4.7 gives 14.
                            if (Height - (int)Height < 0.5)
                            {
                                Q = tGrounds[XZ2D] = Mathf.Max(Height0Y, (int)Height + Height0Y - 1);
                            }
                            else
                            {
                                Q = tGrounds[XZ2D] = Mathf.Max(Height0Y, (int)Height + Height0Y);
                            }
                        }
                        else
                        {
                            Biome.Clear();
                            Height = (float)this.GlobalNoise.GetValue(WorldX + WorldOffset.x, 0, WorldZ + WorldOffset.z, Biome) + WorldOffset.y;
                            Q = (int)Height + Height0Y;
                        }

                        TempTypes[XZ2D] = this.GetGroundType(Biome, WorldX, WorldZ, 0, 0);

                        // The loop runs to VoxelCountY inclusive. That extra row is outside the
                        // block and only records its volume into TempDatas.
                        for (k = 0; k <= Block.VoxelCountY; k++)
                        {
                            VoxelHeight = Block.GetWorldY(k);
                            // The type depends on the height above ground level and the position
                            // relative to this column's ground height Q.
                            t = this.GetGroundType(Biome, WorldX, WorldZ, VoxelHeight - Height0Y, VoxelHeight - Q);

                            // Si el Y del chunk es igual o menor que la base del mundo.
                            if (VoxelHeight <= Ground0Y && k != Block.VoxelCountY)
                            {
                                // Rellena el terreno base.
                                Block.SetByteAndFloat(i, k, z, t, 1);
                            }
                            else
                            {
                                // Volume is the height left above this voxel, capped at 2. For
                                // example, Height 3.4 with the voxel 2 above Height0Y gives 1.4, a
                                // partly filled voxel.
                                Depth = Height - (VoxelHeight - Height0Y);
                                //Set volume
                                float Volume = -(VoxelHeight - Height0Y) + Height;
                                Volume = Volume > 2f ? 2f : Volume;

                                if (Volume <= 0f)
                                {
                                    // Only waterfall columns above Height0Y+1 put a single water
                                    // voxel on the surface (the first air voxel) before stopping.
                                    if (!(Depth > -1f && this.GenerateWaterfall && isWater && k != Block.VoxelCountY && VoxelHeight > Height0Y + 1))
                                    {
                                        // The first voxel without volume ends the column; this
                                        // loop writes nothing above it.
                                        break;
                                    }
                                    // Solo pasa si genera cascadas
                                    Block.SetByteAndFloat(i, k, z, BlockManager.Water, 2);
                                    // A waterfall column places one water voxel with volume 2 and
                                    // stops.
                                    break;
                                }
                                else
                                {
                                    if (k != Block.VoxelCountY)
                                    {
                                        Block.SetByteAndFloat(i, k, z, t, Volume);
                                    }
                                    else if (this.GenerateGroundPoints)
                                    {
                                        // The extra row only stores its volume for the ground scan
                                        // in stage 2.
                                        TempDatas[XZ2D] = Volume;
                                    }
                                }
                            }
                        }

                        // Layers run after the base column, so they overwrite what it wrote in
                        // matching rows.
                        if (LayerCount != 0)
                        {
                            // terrain layers
                            for (q = 0; q < LayerCount; q++)
                            {
                                for (k = 0; k <= Block.VoxelCountY; k++)
                                {
                                    VoxelHeight = Block.GetWorldY(k);
                                    HeightMapLayer layer = this.HeightLayers[q];

                                    if (layer.IsValid(Biome))
                                    {
                                        Depth = Height - (VoxelHeight - Height0Y);

                                        // A depth inside the open range (MinDepth, MaxDepth) fills
                                        // with the layer voxel. Otherwise a depth inside
                                        // (MinEmpty, MaxEmpty) carves the voxel to empty. With the
                                        // defaults -1 and 1 the ranges are equal, so a depth of
                                        // 0.5 fills.
                                        if (Depth > layer.MinDepth && Depth < layer.MaxDepth)
                                        {
                                            if (k != Block.VoxelCountY)
                                            {
                                                Block.SetByteAndFloat(i, k, z, layer.VoxelID, layer.Volume);
                                            }
                                            else if (this.GenerateGroundPoints)
                                            {
                                                TempDatas[XZ2D] = 1;
                                            }
                                        }
                                        else if (Depth > layer.MinEmpty && Depth < layer.MaxEmpty)
                                        {
                                            if (k != Block.VoxelCountY)
                                            {
                                                Block.SetByteAndFloat(i, k, z, 0, 0);
                                            }
                                            else if (this.GenerateGroundPoints)
                                            {
                                                TempDatas[XZ2D] = 0;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Time is checked after each full x slice, and the next call resumes at
                    // Data.x.
                    if (!HasTime())
                    {
                        Data.x = i + 1;
                        return false;
                    }
                }

                // Returning false keeps this generator current, so the next call enters stage 1.
                Data.InternalState = 1;
                return false;
            }
            else if (Data.InternalState == 1)
            {
                // No ground points generation, user code add delegates and generated at next spot
                foreach (IWorldGenerator e in this.World.Generators)
                {
                    // Every registered generator is called, this one included. A DelegateGenerator
                    // flagged as custom runs its delegate here.
                    e.OnCustomGenerate(this, Block, Data, HasTime);
                }

                // Returning false again keeps this generator current for the ground scan in stage
                // 2.
                Data.InternalState = 2;
                return false;
            }
            else
            {
                List<VectorI3> Grounds;
                List<VectorI3> TopGrounds;
                int k, z;

                // Bloques superiores
                if (this.GenerateGroundPoints)
                {
                    // Lists from an earlier block are cleared and reused.
                    Grounds = Data.GetCustomData("Grounds") as List<VectorI3>;
                    TopGrounds = Data.GetCustomData("TopGrounds") as List<VectorI3>;

                    if (Grounds == null)
                    {
                        Grounds = new List<VectorI3>(Block.VoxelCountX * Block.VoxelCountZ);
                    }
                    else
                    {
                        Grounds.Clear();
                    }

                    if (TopGrounds == null)
                    {
                        TopGrounds = new List<VectorI3>();
                    }
                    else
                    {
                        TopGrounds.Clear();
                    }

                    byte Type = 0;
                    float Volume = 0;
                    int XZ00 = 0;
                    // Index of the last row inside the block.
                    int Height = Block.VoxelCountY - 1;

                    VectorI3 Position = new VectorI3();

                    VoxelTypes t = VoxelTypes.OPAQUE;

                    for (i = 0; i < Block.VoxelCountX; i++)
                    {
                        Position.x = i;

                        for (z = 0; z < Block.VoxelCountZ; z++)
                        {
                            Position.z = z;

                            for (k = 0; k < Block.VoxelCountY; k++)
                            {
                                Position.y = k;

                                Block.GetByteAndFloat(i, k, z, ref Type, ref Volume);

                                if (Type != 0)
                                {
                                    t = World.Palette[Type].VoxelType;
                                }
                                else
                                {
                                    t = VoxelTypes.OPAQUE;
                                }

                                // A voxel counts as solid when its type is nonzero, its volume is
                                // at least 0.5 and it is not fluid.
                                if (Type != 0 && Volume >= 0.5 && t != VoxelTypes.FLUID)
                                {
                                    // Analiza el voxel de arriba para saber si es un suelo.
                                    if (k != Height)
                                    {
                                        Block.GetByteAndFloat(i, k + 1, z, ref Type, ref Volume);
                                    }
                                    else
                                    {
                                        // For the top row, the voxel above comes from TempDatas
                                        // recorded in stage 0 and is treated as type 1. XZ00
                                        // counts columns in x-major order.
                                        Type = 1;
                                        Volume = TempDatas[XZ00];
                                    }

                                    // A solid voxel with an empty, thin or fluid voxel above it is
                                    // a ground.
                                    if (Type == 0 || Volume < 0.5 || World.Palette[Type].VoxelType == VoxelTypes.FLUID)
                                    {
                                        // Es la parte superior del terreno.
                                        Grounds.Add(Position);
                                    }
                                }
                                else if (Type == 0 || Volume < 0.5 || t == VoxelTypes.FLUID)
                                {
                                    // An open voxel with a solid one above it stores the position
                                    // of that solid voxel, one row up, as a top ground. The top
                                    // row is never checked this way.
                                    if (k != Height)
                                    {
                                        Block.GetByteAndFloat(i, k + 1, z, ref Type, ref Volume);

                                        if (Type != 0
                                            && Volume >= 0.5
                                            && World.Palette[Type].VoxelType != VoxelTypes.FLUID)
                                        {
                                            Position.y++;
                                            TopGrounds.Add(Position);
                                        }
                                    }
                                }
                            }

                            ++XZ00;
                        }
                    }

                    // Stored so that later generators, such as GrassGenerator, can read the lists
                    // from the BiomeData.
                    Data.SetCustomData("Grounds", Grounds);
                    Data.SetCustomData("TopGrounds", TopGrounds);
                }

                // Only this stage reports finished, which hands the block to the next generator.
                return true;
            }
        }

        // Classes

        [System.Serializable]
        public class HeightMapLayer
        {
            /// <summary>
            /// Every field below defaults to the values shown. Init must run before IsValid because
            /// it caches the name hashes.
            /// </summary>
            public string VoxelName = "Water";

            public int MinDepth = -1;
            public int MaxDepth = 1;

            public int MinEmpty = -1;
            public int MaxEmpty = 1;

            public string NoiseName = "";
            public string RequiredNoise = "";

            // Runtime Datas

            private int NoiseNameHashcode;

            private int RequiredNoiseHashcode;

            public float Volume = 1;

            [HideInInspector]
            public byte VoxelID;

            public void Init()
            {
                this.NoiseNameHashcode = this.NoiseName.GetHashCode();
                this.RequiredNoiseHashcode = this.RequiredNoise.GetHashCode();
            }

            /// <summary>
            /// A null builder never matches. An empty name skips its check, so a layer with both
            /// names empty matches any column that has a builder.
            /// </summary>
            public bool IsValid(NoiseBuilder Builder)
            {
                if (Builder == null)
                {
                    return false;
                }

                // Si existe y además tiene valores
                if (this.NoiseName != null && this.NoiseName.Length > 0)
                {
                    if (!Builder.Contains(this.NoiseNameHashcode))
                    {
                        return false;
                    }
                }

                if (this.RequiredNoise != null && this.RequiredNoise.Length > 0)
                {
                    if (!Builder.Contains(this.RequiredNoiseHashcode))
                    {
                        return false;
                    }
                }

                return true;
            }
        }
    }
}
