namespace RealmExplorer.Rpg.Interaction {
	/// <summary>
	/// Used to describe the colour of action option text.
	/// </summary>
	public static class ActionTextColor {
		/// <summary>
		/// Red is 0, so an unset byte shows as red.
		/// </summary>
		public const byte Red = 0;
		public const byte Yellow = 1;
		public const byte Green = 2;
		public const byte Orange = 3;
		public const byte Blue = 4;
		public const byte Indigo = 5;
		public const byte Violet = 6;
		public const byte LightGray = 7;
	}
}
