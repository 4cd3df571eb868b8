namespace RealmExplorer.Rpg.Weather {
	/// <summary>
	/// Weather type for use by the weather system.
	/// </summary>
	public enum WeatherType {
		/// <summary>
		/// Custom is 0 and later values are implicit, so new types belong at the end.
		/// </summary>
		Custom = 0,
		Clear,
		LightRain,
		Glamour,
		Stormy,
		Storm,
		LightSnow,
		Snowy,
		HeavySnow,
		Misty,
		ValleyMist,
		Fog,
		Dust,
	}
}
