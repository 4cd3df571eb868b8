/*
 * Persistable component holding one Guid, OwnerId; it has no network behaviour and no logic of its
 * own.
 */
using System;
using RealmExplorer.Components.Inventory;
using RealmExplorer.Utilities;
using Artemis;
using RealmExplorer.Server.Components.Items;
using RealmExplorer.Server.Network;
using RealmExplorer.Server.Components.Effects;
using RealmExplorer.Rpg.Common;
using RealmExplorer.Server.Components.Interactions;
using RealmExplorer.Rpg.Interaction;
using RealmExplorer.Rpg.Inventory;
using RealmExplorer.Server.Network.Messaging;
using RealmExplorer.Rpg.Characters;
using RealmExplorer.Network;
using System.Xml.Serialization;
using RealmExplorer.Server.Components;


namespace RealmExplorer.Server.Components.Inventory
{
    public class InventoryItem : Component, IPersistableComponent
    {
        /// <summary>
        /// Guid.Empty until a value is assigned.
        /// </summary>
        public Guid OwnerId { get; set; }
    }
}
