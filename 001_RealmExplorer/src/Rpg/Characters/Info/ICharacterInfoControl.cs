namespace RealmExplorer.Rpg.Characters.Info {
	/// <summary>
	/// Interface for all character info controls.
	/// </summary>
	public interface ICharacterInfoControl {
		/// <summary>
		/// Gets the type of control.
		/// </summary>
		CharacterInfoControlType ControlType { get; }
	}
}
