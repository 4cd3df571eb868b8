namespace RealmExplorer.Rpg.Common {
	/// <summary>
	/// Used to describe what colors are valid for a given component.
	/// </summary>
	public enum StyleColorsAllowed {
		/// <summary>
		/// Any is 0, so an unset value allows every colour.
		/// </summary>
		Any = 0,
		ListOnly,
		AllButList
	}
}
