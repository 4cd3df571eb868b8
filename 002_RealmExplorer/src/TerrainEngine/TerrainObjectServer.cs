using System.Collections.Generic;
using System.Threading;
using UnityEngine;

namespace TerrainEngine
{
    /// <summary>
    /// Something that needs the terrain around its position (a player). It keeps the blocks from
    /// Information.MinRange to MaxRange around its block alive and hands them, the list of blocks it
    /// may keep and the voxel edits made by others to its Handlers.
    /// </summary>
    public class TerrainObjectServer
    {
        /// <summary>
        /// Given by TerrainWorldServer.AddObject; 0 names no object.
        /// </summary>
        public uint Id;

        public TerrainWorldServer Server;

        public Vector3 Position;

        /// <summary>
        /// The block holding Position.
        /// </summary>
        public VectorI3 CurrentBlockPosition;

        /// <summary>
        /// Set when the object moved to another block, or one of its blocks was removed; the world
        /// thread 0 then refreshes its blocks (UpdateDirty).
        /// </summary>
        public bool IsDirty;

        /// <summary>
        /// Edits made by other objects on the blocks this object holds, filled by
        /// TerrainWorldServer.FlushVoxels and handed on by UpdateVoxels (both on thread 0).
        /// </summary>
        public List<ServerVoxelModification> Voxels = new List<ServerVoxelModification>();

        /// <summary>
        /// The blocks this object holds, by position.
        /// </summary>
        public Dictionary<VectorI3, TerrainBlockServer> Blocks = new Dictionary<VectorI3, TerrainBlockServer>();

        private ITerrainObjectHandlers _Handlers;

        public ITerrainObjectHandlers Handlers
        {
            get { return _Handlers; }
            set
            {
                _Handlers = value;
                if (value != null)
                {
                    value.Owner = this;
                    value.Init(this);
                }
            }
        }

        public TerrainObjectServer(TerrainWorldServer Server)
        {
            this.Server = Server;
            Server.AddObject(this);
        }

        /// <summary>
        /// Moves the object; entering another block (or the first call) makes it dirty.
        /// </summary>
        public void SetPosition(float x, float y, float z)
        {
            Vector3 NewPosition = new Vector3(x, y, z);
            VectorI3 Block = Server.Information.GetBlockFromWorldPosition(NewPosition);
            lock (PositionLock)
            {
                Position = NewPosition;
                if (!HasPosition || Block != CurrentBlockPosition)
                {
                    CurrentBlockPosition = Block;
                    HasPosition = true;
                    IsDirty = true;
                }
            }
        }

        private bool HasPosition;
        private readonly object PositionLock = new object();

        /// <summary>
        /// The block positions in range of the current block, MinRange to MaxRange on each axis.
        /// </summary>
        public List<VectorI3> GetRangeBlocks()
        {
            VectorI3 Center;
            lock (PositionLock)
                Center = CurrentBlockPosition;
            TerrainInformation Information = Server.Information;
            List<VectorI3> Positions = new List<VectorI3>(Information.BlockCount);
            for (int x = (int)Information.MinRange.x; x <= (int)Information.MaxRange.x; x++)
                for (int y = (int)Information.MinRange.y; y <= (int)Information.MaxRange.y; y++)
                    for (int z = (int)Information.MinRange.z; z <= (int)Information.MaxRange.z; z++)
                        Positions.Add(Center + new VectorI3(x, y, z));
            return Positions;
        }

        /// <summary>
        /// Takes the blocks in range (creating them, which queues their generation), lets go of the
        /// others, and tells the handlers: the allowed blocks, each new block already generated,
        /// and the start or abort of the generation of the others. Called on thread 0 while the
        /// world holds lock (Objects); it takes the Blocks lock only if free (another thread may
        /// hold it while waiting for Objects), and otherwise stays dirty for the next pass.
        /// </summary>
        public void UpdateDirty()
        {
            if (!Monitor.TryEnter(Server.Blocks))
                return;
            try
            {
                IsDirty = false;
                List<VectorI3> Positions = GetRangeBlocks();
                HashSet<VectorI3> InRange = new HashSet<VectorI3>(Positions);

                List<VectorI3> Leaving = new List<VectorI3>();
                foreach (KeyValuePair<VectorI3, TerrainBlockServer> Pair in Blocks)
                    if (!InRange.Contains(Pair.Key))
                        Leaving.Add(Pair.Key);
                foreach (VectorI3 Pos in Leaving)
                {
                    TerrainBlockServer Block = Blocks[Pos];
                    Blocks.Remove(Pos);
                    // Only a block still in the world can be left; a removed one let go already.
                    if (Server.GetBlock(Pos, false) == Block)
                    {
                        Block.RemoveObject(this);
                        if (!Block.IsReady && Handlers != null)
                            Handlers.SendGeneratingAbord(Pos);
                    }
                }

                if (Handlers != null)
                    Handlers.SendAllowedBlocks(Positions);

                foreach (VectorI3 Pos in Positions)
                {
                    TerrainBlockServer Block = Server.GetBlock(Pos, true);
                    Blocks[Pos] = Block;
                    // A block this object already holds needs nothing.
                    bool Ready = false;
                    if (!Block.AddObject(this, ref Ready) || Handlers == null)
                        continue;
                    if (Ready)
                        Handlers.CreateBlock(Block);
                    else
                        Handlers.SendGeneratingBlock(Pos, 0);
                }
            }
            finally
            {
                Monitor.Exit(Server.Blocks);
            }
        }

        /// <summary>
        /// Hands the edits made by others since the last call to the handlers.
        /// </summary>
        public void UpdateVoxels()
        {
            if (Voxels.Count == 0)
                return;
            List<ServerVoxelModification> Sent = Voxels;
            Voxels = new List<ServerVoxelModification>();
            if (Handlers != null)
                Handlers.SendModifiedVoxels(Sent);
        }
    }
}
