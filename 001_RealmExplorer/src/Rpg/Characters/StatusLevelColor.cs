/*
 * Byte codes 1 to 23 for colours a status level can be drawn in, kept as plain constants so they
 * fit byte fields without casts.
 */
namespace RealmExplorer.Rpg.Characters {
	/// <summary>
	/// Colours status levels may be rendered in, if you so wish.
	/// </summary>
	public static class StatusLevelColor {
		/// <summary>
		/// No constant uses 0, so a zeroed byte names no colour; FreeSpeechRed2 (8) is a separate
		/// code from FreeSpeechRed (5).
		/// </summary>
		public const byte InchWorm = 1;
		public const byte Sunflower = 2;
		public const byte Ruby = 3;
		public const byte Denim = 4;
		public const byte FreeSpeechRed = 5;
		public const byte FireEngineRed = 6;
		public const byte LightRed = 7;
		public const byte FreeSpeechRed2 = 8;
		public const byte Smalt = 9;
		
		public const byte NewMidnightBlue = 10;
		public const byte MediumBlue = 11;
		public const byte InternationalKleinBlue = 12;
		public const byte LightBlue = 13;
		public const byte Red = 14;
		public const byte DarkOrange = 15;
		public const byte Yellow = 16;
		public const byte SchoolBusYellow = 17;
		public const byte Lime = 18;
		public const byte Blue = 19;
		
		public const byte Indigo = 20;
		public const byte ElectricIndigo = 21;
		public const byte Aqua = 22;
		public const byte Magenta = 23;
	}
}
