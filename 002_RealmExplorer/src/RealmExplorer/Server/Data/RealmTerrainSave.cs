using System.IO;
using RealmExplorer.Server.Administration;
using TerrainEngine;

namespace RealmExplorer.Server.Data
{
    /// <summary>
    /// Keeps the realm's terrain blocks in [realm folder]/Terrain, one file per block named after
    /// the block ("Terrain-[x,y,z].bin"), holding the block's voxel data. A block with a file is
    /// loaded from it instead of being generated.
    /// </summary>
    public class RealmTerrainSave : ITerrainSave
    {
        private const string TerrainFolderName = "Terrain";

        private readonly string folder;

        public RealmTerrainSave(int realmId)
        {
            folder = Path.Combine(RealmDataManager.GetRealmFolder(realmId), TerrainFolderName);
        }

        public override void Load(TerrainBlockServer Block)
        {
            string file = Path.Combine(folder, Block.ToString());
            if (!File.Exists(file))
            {
                return;
            }

            using (BinaryReader reader = new BinaryReader(File.OpenRead(file)))
            {
                Block.Voxels.ReadData(reader);
            }
            Block.Generated = true;
        }

        public override void Save(TerrainBlockServer Block)
        {
            Directory.CreateDirectory(folder);

            string file = Path.Combine(folder, Block.ToString());
            string temporaryFile = file + ".tmp";
            using (BinaryWriter writer = new BinaryWriter(File.Create(temporaryFile)))
            {
                Block.Voxels.SaveData(writer);
            }

            if (File.Exists(file))
            {
                File.Delete(file);
            }
            File.Move(temporaryFile, file);
        }
    }
}
