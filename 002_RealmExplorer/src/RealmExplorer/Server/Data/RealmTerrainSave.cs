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

        public RealmTerrainSave(int realmId)
            : base(Path.Combine(RealmDataManager.GetRealmFolder(realmId), TerrainFolderName))
        {
        }
    }
}
