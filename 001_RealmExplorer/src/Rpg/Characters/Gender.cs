namespace RealmExplorer.Rpg.Characters {
	/// <summary>
	/// Character gender.
	/// </summary>
	public enum Gender : byte {
		Male = 0,
		Female = 1,
		Neuter = 2,

		None = 3,
		/// <summary>
		/// Sits outside the valid range 0 to 3 so that it cannot collide with a real gender.
		/// </summary>
		Invalid = 255
	}
}
