using RealmExplorer.Network;

namespace RealmExplorer.Server.API
{
	/// <summary>
	/// Information about a remote client's connection.
	/// </summary>
	public class RemoteClient
	{
		/// <summary>
		/// Gets or sets the id.
		/// </summary>
		/// <value>The id.</value>
		public ulong UniqueId { get; set; }

		/// <summary>
		/// Gets or sets the name of the user.
		/// </summary>
		/// <value>The name of the user.</value>
		public string Username { get; set; }

		/// <summary>
		/// Gets or sets the ip address.
		/// </summary>
		/// <value>The ip address.</value>
		public string IPAddress { get; set; }

		/// <summary>
		/// Gets or sets the name of the character.
		/// </summary>
		/// <value>The name of the character.</value>
		public string CharacterName { get; set; }

		/// <summary>
		/// Gets or sets the type of the client.
		/// </summary>
		/// <value>The type of the client.</value>
		public ClientType ClientType { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="RemoteClient"/> is connected.
		/// </summary>
		/// <value><c>true</c> if connected; otherwise, <c>false</c>.</value>
		public bool Connected { get; set; }
	}
}
