namespace RealmExplorer.Rpg.Interaction {
	/// <summary>
	/// Describes what sort of interaction a player has with an object.
	/// </summary>
	public enum InteractionType : byte {
		/// <summary>
		/// Implicit values from 0, so new members belong at the end.
		/// </summary>
		None = 0,
		Inspect,
		Container,
		Take,
		Read,
		OpenClose,
		Locked,
		Activate,
		Communicate
	}
}
