/*
 * Per-item component describing a pending use: who is using the item, what kind of target it has,
 * and the target entity, world position or terrain-object interaction that applies.
 * Actor.NetworkUpdate fills it in from client input. Which target field is meaningful depends on
 * TargetType, and fields from earlier uses are not cleared.
 */
using System;
using Artemis;
using RealmExplorer.Rpg.Interaction;
using RealmExplorer.Server.Components.Environment;
using RealmExplorer.Server.Components.Inventory;
using Action = RealmExplorer.Server.Components.Interactions.Action;
using Artemis.Attributes;
using Lidgren.Network;
using RealmExplorer.Rpg.Common;
using RealmExplorer.Rpg.Items;
using RealmExplorer.Server.Components.Items;
using RealmExplorer.Server.Network;
using RealmExplorer.Server.Network.Messaging;
using RealmExplorer.Server.Systems;
using RealmExplorer.Utilities;
using System.Xml.Schema;
using System.Xml.Serialization;
using UnityEngine;

namespace RealmExplorer.Server.Components.Interactions
{
    public class Action : Component
    {
		
		public InteractionTargetType TargetType { get; set; }
		
        public Entity Target { get; set; }
		public Vector3 Position { get; set; }
		
		public Entity User { get; set; }
		
		public TerrainObjectInteraction TerrainObjectInteraction { get; set; }
    }
}
