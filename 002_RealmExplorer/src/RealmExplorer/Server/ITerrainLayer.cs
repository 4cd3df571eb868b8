/*
 * Terrain lookups for the server: the block and voxel holding a world position, the blocks around
 * a block, voxel type and volume, a block's Transforms and voxel world positions. Most queries
 * come both for a block and voxel pair and for a world position.
 */
using System.Collections.Generic;
using RealmExplorer.Server.Components;
using TerrainEngine;

namespace RealmExplorer.Server
{
    /// <summary>
    /// The game server's terrain services: blocks and voxels around world positions.
    /// </summary>
    public interface ITerrainLayer
    {
        TerrainWorldServer TerrainServer { get; }

        VectorI3 GetBlockFromWorldPosition(UnityEngine.Vector3 position);
        VectorI3 GetVoxelFromWorldPosition(UnityEngine.Vector3 position);
        List<VectorI3> GetLocalBlocks(VectorI3 currentBlock);

        /// <summary>
        /// The arguments follow ServerVoxelModification: uid is the block UID and x, y and z the
        /// voxel inside it. processorId 0 is a plain edit, while n selects generator n - 1.
        /// </summary>
        void ModifyVoxel(TerrainObjectServer TObject, ushort uid, ushort x, ushort y, ushort z, byte type, float volume, VoxelModificationType modType, byte processorId);

        float GetVoxelVolume(VectorI3 block, VectorI3 voxel);
        float GetVoxelVolume(UnityEngine.Vector3 worldPosition);
        byte GetVoxelType(VectorI3 block, VectorI3 voxel);
        byte GetVoxelType(UnityEngine.Vector3 worldPosition);

        List<Transform> GetEntities(ushort blockId);
        List<Transform> GetEntities(VectorI3 block);

        UnityEngine.Vector3 GetVoxelWorldPosition(VectorI3 block, VectorI3 voxel);
        UnityEngine.Vector3 GetVoxelWorldPosition(UnityEngine.Vector3 position);
        UnityEngine.Vector3 GetVoxelTopWorldPosition(VectorI3 block, VectorI3 voxel);
        UnityEngine.Vector3 GetVoxelTopWorldPosition(UnityEngine.Vector3 position);
    }
}
