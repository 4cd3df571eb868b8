/*
 * Persistable component holding a single byte Type, so 256 values are possible; it has no logic or
 * network behaviour.
 */
using System;
using RealmExplorer.Components;
using RealmExplorer.Rpg.Common;
using RealmExplorer.Rpg.Inventory;
using RealmExplorer.Rpg.Items;
using RealmExplorer.Rpg.Characters;
using RealmExplorer.Rpg.Interaction;
using System.Xml.Serialization;


namespace RealmExplorer.Server.Components.Items
{
    public class TerrainItem : Component, RealmExplorer.Components.Items.ITerrainItem, IPersistableComponent
    {
        public byte Type { get; set; }
    }
}
