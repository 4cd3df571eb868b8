/*
 * Persistable component that gives an entity a Guid, generated fresh on construction unless
 * replaced through the setter.
 */
using System;
using System.Xml.Serialization;
using Lidgren.Network;
using RealmExplorer.Server.Network;
using RealmExplorer.Server.Network.Messaging;

namespace RealmExplorer.Server.Components
{
	public class Identity : Component, IPersistableComponent
	{
		public Guid Id { get; set; }

		public Identity()
		{
			Id = Guid.NewGuid();
		}
	}
}
