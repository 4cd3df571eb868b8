#region Using Statements


using RealmExplorer.Rpg.Interaction;
using Artemis;

#endregion

namespace RealmExplorer.Server.Components.Interactions
{
    /// <summary>
    /// Represents an interaction with an Entity that represents a block of terrain
    /// ( either a block on the ground, or a block in an Entity structure )
    /// </summary>
    public class TerrainObjectInteraction
    {
        /// <summary>
        /// Data for one block hit: which actor, which block, where and which processor.
        /// </summary>
        public Entity Actor { get; set; }

        public InteractionTargetType TargetType { get; set; }

        public ushort BlockId { get; set; }
        /// <summary>
        /// World voxel coordinates built from chunk plus block offset.
        /// </summary>
        public VectorI3 Voxel { get; set; }
		
		public bool Hit { get; set; }
		
		public byte ProcessorId { get; set; }
    }
}
