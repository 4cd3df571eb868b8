using System.Collections.Generic;
using UnityEngine;

namespace TerrainEngine
{
    /// <summary>
    /// A block of the server's world. It is alive while terrain objects hold it: the objects in
    /// range add themselves to Objects, receive it once it is generated, and a generated block that
    /// no object holds any more is saved and removed on its next Update.
    /// </summary>
    public class TerrainBlockServer : ITerrainBlock
    {
        public TerrainWorldServer Server;

        /// <summary>
        /// Objects holding this block. Changed under lock (Objects).
        /// </summary>
        public List<TerrainObjectServer> Objects = new List<TerrainObjectServer>();

        /// <summary>
        /// Set once OnGenerationDone has run, so an object that arrives later is sent the block
        /// itself and one that arrived earlier gets it from OnGenerationDone, never both.
        /// </summary>
        public bool IsReady;

        /// <summary>
        /// Set when the block has been queued for saving and removal.
        /// </summary>
        public bool IsRemoving;

        public override void Init(TerrainInformation Information, VectorI3 Position, ushort UID)
        {
            lock (Objects)
            {
                Objects.Clear();
                IsReady = false;
                IsRemoving = false;
            }
            base.Init(Information, Position, UID);
        }

        /// <summary>
        /// Adds the object; false when it was already there. Ready tells whether the block is
        /// already generated and sent to its holders.
        /// </summary>
        public bool AddObject(TerrainObjectServer Object, ref bool Ready)
        {
            lock (Objects)
            {
                Ready = IsReady;
                if (Objects.Contains(Object))
                    return false;
                Objects.Add(Object);
                return true;
            }
        }

        public void RemoveObject(TerrainObjectServer Object)
        {
            lock (Objects)
            {
                Objects.Remove(Object);
            }
        }

        /// <summary>
        /// Called by the generating thread when the block is generated (or loaded): every object
        /// holding it receives it.
        /// </summary>
        public void OnGenerationDone(TerrainBlockServer Block)
        {
            TerrainObjectServer[] Holders;
            lock (Objects)
            {
                IsReady = true;
                Holders = Objects.ToArray();
            }
            foreach (TerrainObjectServer TObject in Holders)
            {
                if (TObject.Handlers != null)
                    TObject.Handlers.CreateBlock(this);
            }
        }

        /// <summary>
        /// Runs about every half second of WorldTime: a generated block that no object holds is
        /// queued for saving, then removed.
        /// </summary>
        public void Update()
        {
            lock (Objects)
            {
                if (!IsReady || IsRemoving || Objects.Count != 0)
                    return;
                IsRemoving = true;
            }
            Server.AddBlockToSave(this, Server.RemoveBlock);
        }

        /// <summary>
        /// Voxel types come from the world palette, so fluids are recognised.
        /// </summary>
        public override VoxelTypes GetType(byte Id)
        {
            return Server.Generator.GetType(Id);
        }

        /// <summary>
        /// Releases the voxel data to the server and marks the objects that still held this block
        /// dirty, so they take the block anew.
        /// </summary>
        public override void Clear()
        {
            lock (Objects)
            {
                foreach (TerrainObjectServer TObject in Objects)
                    TObject.IsDirty = true;
                Objects.Clear();
                IsReady = false;
            }
            if (Voxels != null)
            {
                Server.AddVoxelsToClose(Voxels);
                Voxels = null;
            }
            base.Clear();
        }
    }
}
