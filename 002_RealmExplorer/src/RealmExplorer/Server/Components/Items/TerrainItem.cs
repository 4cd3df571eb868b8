using System;
using RealmExplorer.Rpg.Terrain;
using RealmExplorer.Components;
using RealmExplorer.Components.Movable;
using RealmExplorer.Components.Visual;
using RealmExplorer.Rpg.Common;
using RealmExplorer.Rpg.Inventory;
using RealmExplorer.Rpg.Items;
using RealmExplorer.Rpg.Structures;
using RealmExplorer.Rpg.Records;
using RealmExplorer.Rpg.Components;
using RealmExplorer.Rpg.Characters;
using RealmExplorer.Rpg.Geometry;
using RealmExplorer.Rpg.Interaction;
using RealmExplorer.Rpg.Survival;
using RealmExplorer.Rpg.Storyline;
using RealmExplorer.Rpg.Scripting;
using RealmExplorer.Rpg.Properties;
using System.Xml.Serialization;


namespace RealmExplorer.Server.Components.Items
{
    /// <summary>
    /// Persisted terrain material type byte, the same kind of index as TerrainInventory entries.
    /// </summary>
    public class TerrainItem : Component, RealmExplorer.Components.Items.ITerrainItem, IPersistableComponent
    {
        public byte Type { get; set; }
    }
}
