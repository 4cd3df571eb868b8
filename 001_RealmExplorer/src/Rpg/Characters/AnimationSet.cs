/*
 * Byte codes for a character's animation sets, kept as plain constants so they match byte fields
 * directly; 0 is Invalid and 1 is Default.
 */
namespace RealmExplorer.Rpg.Characters {
	/// <summary>
	/// Animation sets used by a character.
	/// </summary>
	public static class AnimationSet {
		/// <summary>
		/// A zeroed byte reads as Invalid.
		/// </summary>
		public const byte Invalid = 0;

		public const byte Default = 1;
		public const byte Mining = 2;
		public const byte Digging = 3;
		public const byte Brawling = 4;
		public const byte OneHandedWeapon = 5;
		public const byte OneHandedWeaponShield = 6;
		public const byte TwoHandedWeapon = 7;
		public const byte TwoWeapons = 8;
		public const byte Staff = 9;
		public const byte Spear = 10;
		public const byte Bow = 10;
		public const byte Crossbow = 10;
	}
}
