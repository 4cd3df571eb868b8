using System;

namespace RealmExplorer.Server.API
{
	/// <summary>
	/// Arg information for when the server <see cref="Settings"/> change.
	/// </summary>
	public class ServerSettingsEventArgs : EventArgs
	{
		/// <summary>
		/// Gets the realm settings.
		/// </summary>
		/// <value>The settings.</value>
		public Settings Settings { get; internal set; }
	}
}
