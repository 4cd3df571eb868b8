namespace RealmExplorer.Rpg.Inventory {
	/// <summary>
	/// Terrain inventory action type.
	/// </summary>
	public enum TerrainInventoryActionType : byte {
		/// <summary>
		/// Implicit values: None 0, Acquire 1, Consume 2.
		/// </summary>
		None = 0,
		Acquire,
		Consume
	}
}
