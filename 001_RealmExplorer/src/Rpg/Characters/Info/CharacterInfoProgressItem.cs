namespace RealmExplorer.Rpg.Characters.Info {
	/// <summary>
	/// Character progress item states.
	/// </summary>
	public enum CharacterInfoProgressItem : byte {
		/// <summary>
		/// The default value 0 is Incomplete.
		/// </summary>
		Incomplete = 0,
		Started = 1,
		Completed = 2,
		Failed = 3
	}
}
