using System;
using System.Collections.Generic;

namespace RealmExplorer.Server.API
{
	/// <summary>
	/// Event information for when weather patterns change.
	/// </summary>
	public class WeatherPatternsEventArgs : EventArgs
	{
		/// <summary>
		/// Gets the patterns.
		/// </summary>
		/// <value>The patterns.</value>
		public List<Components.WeatherPattern> Patterns { get; internal set; }
	}
}
