namespace RealmExplorer.Rpg.Weather {
	/// <summary>
	/// Cloud type for use by the weather system.
	/// </summary>
	public enum CloudType {
		/// <summary>
		/// Custom is 0, so a default value means custom clouds and not None, which is 1.
		/// </summary>
		Custom = 0,
		None,
		Few,
		Scattered,
		Broken,
		Overcast,
	}
}
