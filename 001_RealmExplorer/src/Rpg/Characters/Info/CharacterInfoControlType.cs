using System;

namespace RealmExplorer.Rpg.Characters.Info {
	/// <summary>
	/// Type of character info control.
	/// </summary>
	public enum CharacterInfoControlType : byte {
		/// <summary>
		/// Values are explicit, so each one stays fixed when members are reordered.
		/// </summary>
		None = 0,
		Title = 1,
		LabelledString = 2,
		LabelledFloat = 3,
		LabelledInt = 4,
		LabelledProgressBar = 5,
		LabelledProgressItem = 6,
		Divider = 7,
		Paragraph = 8,
	}
}
