using System;
using RealmExplorer.Rpg.Weather;

namespace RealmExplorer.Server.API
{
	/// <summary>
	/// Event informatio for when the current weather state is changed.
	/// </summary>
	public class WeatherStateEventArgs : EventArgs
	{
		/// <summary>
		/// Gets the start state.
		/// </summary>
		/// <value>The start state.</value>
		public WeatherState StartState { get; internal set; }
		/// <summary>
		/// Gets the end state.
		/// </summary>
		/// <value>The end state.</value>
		public WeatherState TargetState { get; internal set; }
		/// <summary>
		/// Gets the start time.
		/// </summary>
		/// <value>The start time.</value>
		public DateTime StartTime { get; internal set; }
		/// <summary>
		/// Gets the end time.
		/// </summary>
		/// <value>The end time.</value>
		public DateTime EndTime { get; internal set; }
	}
}
