using System;

namespace RealmExplorer.Rpg.Interaction {
	/// <summary>
	/// Types of thing a player can interact with.
	/// </summary>
	public enum InteractionTargetType : byte {
		/// <summary>
		/// Invalid is 0 and None is 5, so a default value reads as invalid rather than as no
		/// target.
		/// </summary>
		Invalid = 0,
		Object = 1,
		Tree = 2,
		Rock = 3,
		Terrain = 4,
		None = 5,

		// Targets of an actor's action
		Actor = 6,
		TerrainObject = 7,
		TerrainObjectSurface = 8,
		Position = 9,
		Entity = 10,
	}
}
