using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace TerrainEngine
{
    /// <summary>
    /// Loads the world's generators and stores its blocks. Blocks are kept in Folder, one file
    /// per block named by ITerrainBlock.ToString ("Terrain-[x,y,z].bin") holding
    /// TerrainDatas.SaveData; without a Folder nothing is stored and every block is generated.
    /// </summary>
    public class ITerrainSave
    {
        public TerrainWorldServer Server;

        public string Folder;

        public ITerrainSave()
        {
        }

        public ITerrainSave(string Folder)
        {
            this.Folder = Folder;
        }

        public virtual void Init(TerrainWorldServer Server)
        {
            this.Server = Server;
        }

        /// <summary>
        /// Where the generator files lie: Worlds/FolderName/Biomes beside the executing assembly,
        /// as WorldGenerator.ExportToXML writes them. The assembly's CodeBase is used, so a
        /// shadow-copied assembly (test runners) still finds the files beside the original.
        /// </summary>
        public virtual string GetBiomesFolder(WorldGenerator Generator)
        {
            string ExePath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
            return Path.Combine(Path.Combine(Path.Combine(ExePath, "Worlds"), Generator.Information.FolderName), "Biomes");
        }

        /// <summary>
        /// Initialises BlockManager with the palette, then reads each GeneratorsFiles entry
        /// (FileName + ".xml", root element ClassName, a type of TerrainEngine) and adds the
        /// generators by ascending Priority, so each UID is its place in the sorted list.
        /// </summary>
        public virtual void LoadBiomes(WorldGenerator Generator)
        {
            BlockManager.Init(Generator.Palette);

            string BiomesFolder = GetBiomesFolder(Generator);
            Assembly Engine = typeof(IWorldGenerator).Assembly;
            List<IWorldGenerator> Loaded = new List<IWorldGenerator>();
            foreach (WorldGenerator.GeneratorInformation Info in Generator.GeneratorsFiles)
            {
                Type GeneratorType = Engine.GetType(Info.ClassName) ?? Engine.GetType("TerrainEngine." + Info.ClassName);
                if (GeneratorType == null || !typeof(IWorldGenerator).IsAssignableFrom(GeneratorType))
                    throw new InvalidDataException("Unknown generator class : " + Info.ClassName);
                Loaded.Add((IWorldGenerator)XmlMgr.GetXMLFile(Path.Combine(BiomesFolder, Info.FileName + ".xml"), GeneratorType));
            }

            foreach (IWorldGenerator Gen in Loaded.OrderBy(Gen => Gen.Priority))
                Generator.AddGenerator(Gen, false);
            Generator.SortGenerators();
        }

        public virtual string GetBlockPath(TerrainBlockServer Block)
        {
            if (Folder == null)
                return null;
            return Path.Combine(Folder, Block.ToString());
        }

        /// <summary>
        /// Reads a stored block into its fresh voxel data and marks it generated, so generation
        /// skips it.
        /// </summary>
        public virtual void Load(TerrainBlockServer Block)
        {
            string FilePath = GetBlockPath(Block);
            if (FilePath == null || !File.Exists(FilePath))
                return;
            using (BinaryReader Reader = new BinaryReader(File.OpenRead(FilePath)))
            {
                Block.Voxels.ReadData(Reader);
            }
            Block.Generated = true;
        }

        /// <summary>
        /// Writes a generated block that changed since it was read or last written; a block
        /// dropped before its generation finished is not written.
        /// </summary>
        public virtual void Save(TerrainBlockServer Block)
        {
            string FilePath = GetBlockPath(Block);
            if (FilePath == null || !Block.Generated || Block.Voxels == null || !Block.Voxels.IsDirty())
                return;
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            using (BinaryWriter Writer = new BinaryWriter(File.Create(FilePath)))
            {
                Block.Voxels.SaveData(Writer);
            }
        }
    }
}
