/*
 * Persistable component that collects terrain-object interactions on an entity and flags itself
 * dirty through the entity layer each time one is added.
 */
using System;
using System.Collections.Generic;
using Artemis;
using RealmExplorer.Rpg.Interaction;
using RealmExplorer.Server.Components.Interactions;
using RealmExplorer.Utilities;
using System.Xml.Serialization;

namespace RealmExplorer.Server.Components.Environment
{
	public class TerrainObjectInteractionTracker : Component, IPersistableComponent
	{
		/// <summary>
		/// Excluded from XML serialization, so collected interactions are not persisted.
		/// </summary>
		[XmlIgnore]
		public List<TerrainObjectInteraction> Interactions
		{
			get;
			set;
		}
		
		public TerrainObjectInteractionTracker()
		{
			Interactions = new List<TerrainObjectInteraction>();
		}
		
		public void Interact(TerrainObjectInteraction terrainObjectInteraction)
		{
			Interactions.Add(terrainObjectInteraction);
			// Goes through the entity layer, so an EntityLayer must already be set.
			SetDirty();
		}
	}
}
