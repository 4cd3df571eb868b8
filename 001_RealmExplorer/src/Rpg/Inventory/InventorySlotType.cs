/*
 * Byte codes for the kinds of slot an inventory item may occupy, kept as plain constants rather
 * than an enum so they match byte fields directly. Values run without gaps from 0 to 57 in bands:
 * general codes, a reserved block, body-part mounts, then combat, clothing and equipment slots.
 */
namespace RealmExplorer.Rpg.Inventory {
	/// <summary>
	/// Inventory Slot Types.
	/// </summary>
	public static class InventorySlotType {
		/// <summary>
		/// Nothing is 0, the value of a zeroed byte, so an unset slot type reads as Nothing.
		/// </summary>
		public const byte Nothing = 0;
		public const byte Anything = 1;

		public const byte ActionBar = 2;
		/// <summary>
		/// Reserved1 to Reserved29 fill 3 to 31 so the body-part band starts at 32.
		/// </summary>
		public const byte Reserved1 = 3;
		public const byte Reserved2 = 4;
		public const byte Reserved3 = 5;
		public const byte Reserved4 = 6;
		public const byte Reserved5 = 7;
		public const byte Reserved6 = 8;
		public const byte Reserved7 = 9;
		public const byte Reserved8 = 10;
		public const byte Reserved9 = 11;
		public const byte Reserved10 = 12;
		public const byte Reserved11 = 13;
		public const byte Reserved12 = 14;
		public const byte Reserved13 = 15;
		public const byte Reserved14 = 16;
		public const byte Reserved15 = 17;
		public const byte Reserved16 = 18;
		public const byte Reserved17 = 19;
		public const byte Reserved18 = 20;
		public const byte Reserved19 = 21;
		public const byte Reserved20 = 22;
		public const byte Reserved21 = 23;
		public const byte Reserved22 = 24;
		public const byte Reserved23 = 25;
		public const byte Reserved24 = 26;
		public const byte Reserved25 = 27;
		public const byte Reserved26 = 28;
		public const byte Reserved27 = 29;
		public const byte Reserved28 = 30;
		public const byte Reserved29 = 31;

		// Reserved for style mounts, etc.
		public const byte Chest = 32;
		/// <summary>
		/// Body-part codes continue from Chest (32) up to Head (40), one per value.
		/// </summary>
		public const byte LeftArm = 33;
		public const byte RightArm = 34;
		public const byte LeftHand = 35;
		public const byte RightHand = 36;
		public const byte Legs = 37;
		public const byte LeftFoot = 38;
		public const byte RightFoot = 39;
		public const byte Head = 40;

		// Combat slots
		public const byte Shield = 41;

		// Clothing slots
		public const byte Ring = 42;
		public const byte Backpack = 43;
		public const byte BeltPouch = 44;
		public const byte Neck = 45;

		// Equipment slots of the server's character template
		public const byte HeadAccessory = 46;
		public const byte Body = 47;
		public const byte BodyAccessory = 48;
		public const byte Hands = 49;
		public const byte Arms = 50;
		public const byte Waist = 51;
		public const byte Feet = 52;
		public const byte Back = 53;
		public const byte Hand = 54;
		public const byte Shoulder = 55;
		public const byte Wrist = 56;
		/// <summary>
		/// Tool (57) is the highest code; a new constant needs a value not already taken, since
		/// const bytes are not checked for duplicates.
		/// </summary>
		public const byte Tool = 57;
	}
}
