using System;

namespace TerrainEngine
{
    /// <summary>
    /// Callbacks a terrain object uses to report block generation, voxel edits and script state to
    /// whatever it is linked to.
    /// </summary>
    public abstract class ITerrainObjectHandlers
    {
        /// <summary>
        /// To whom is linked this handler
        /// </summary>
        public TerrainObjectServer Owner;

        public abstract void Init(TerrainObjectServer  Owner);

        /// <summary>
        /// The local client is starting to generate this block
        /// </summary>
        /// <param name="Position"></param>
        public abstract void SendGeneratingBlock(VectorI3 Position,float Pct);
        /// <summary>
        /// Abord the generation of this block
        /// </summary>
        /// <param name="Position"></param>
        public abstract void SendGeneratingAbord(VectorI3 Position);

        public abstract void CreateBlock(TerrainBlockServer Block);

        /// <summary>
        /// These three have empty bodies so a handler that does not stream this data can leave them
        /// out.
        /// </summary>
        public virtual void SendModifiedVoxels(System.Collections.Generic.List<ServerVoxelModification> Voxels)
        { 
        
        }

        public virtual void SendProcessorData(byte ProcessorID, ushort x, ushort y, ushort z, byte Type)
        { 
        
        }

        public virtual void SendScript(byte ProcessorID, ushort x, ushort y, ushort z, string ScriptName, byte Active)
        { 
        
        }

        /// <summary>
        /// Positions is the full list of block positions sent in one call.
        /// </summary>
        public abstract void SendAllowedBlocks(System.Collections.Generic.List<VectorI3> Positions);

        public abstract void SendMeTo(TerrainObjectServer  Object);

        public abstract void OnAddObjectInRange(TerrainObjectServer Object);
        public abstract void OnRemoveObjectInRange(TerrainObjectServer Object);

    }
}
