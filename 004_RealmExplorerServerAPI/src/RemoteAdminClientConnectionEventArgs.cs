using System;

namespace RealmExplorer.Server.API
{
	/// <summary>
	/// Args that get <see cref="RealmExplorer.Network.RemoteAdminClient"/> information
	/// </summary>
	public class RemoteAdminClientConnectionEventArgs : EventArgs
	{
	}
}
