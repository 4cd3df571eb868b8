using System;

namespace RealmExplorer.Rpg.Interaction {
	/// <summary>
	/// Type of modification a player can do to terrain volume.
	/// </summary>
	public enum TerrainModifyType : byte {
		/// <summary>
		/// Explicit values keep each type's code stable.
		/// </summary>
		None = 0,
		RemoveVolume = 1,
		AddVolume = 2,
		PlaceVoxel = 3,
	}
}
