namespace RealmExplorer.Rpg.Interaction {
	/// <summary>
	/// Indicates the shape whose volume is modified by a terrain modify action.
	/// </summary>
	public enum TerrainModifyShape : byte {
		/// <summary>
		/// Explicit values keep each shape's code stable.
		/// </summary>
		None = 0,
		Point = 1,
		Cube = 2,
		Sphere = 3,
	}
}
