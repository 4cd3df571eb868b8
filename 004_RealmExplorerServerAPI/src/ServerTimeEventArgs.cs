using System;

namespace RealmExplorer.Server.API
{
	/// <summary>
	/// Arg information for when the server <see cref="ServerTime"/> change.
	/// </summary>
	public class ServerTimeEventArgs : EventArgs
	{
		/// <summary>
		/// Gets the time.
		/// </summary>
		/// <value>The time.</value>
		public DateTime Time { get; internal set; }
		/// <summary>
		/// Gets a value indicating whether [time frozen].
		/// </summary>
		/// <value><c>true</c> if [time frozen]; otherwise, <c>false</c>.</value>
		public bool TimeFrozen { get; internal set; }
		/// <summary>
		/// Gets the day length in minutes.
		/// </summary>
		/// <value>The day length in minutes.</value>
		public float DayLengthInMinutes { get; internal set; }
	}
}
