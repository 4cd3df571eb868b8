/*
 * Persistable component holding a list of terrain tool properties, which the constructor sets to
 * an empty list rather than null so entries can be added at once.
 */
using System.Collections.Generic;
using RealmExplorer.Components.Interactions;
using RealmExplorer.Rpg.Interaction;


namespace RealmExplorer.Server.Components.Items
{
    public class TerrainTool : Component, RealmExplorer.Components.Interactions.ITerrainTool, IPersistableComponent
    {
        public List<TerrainToolProperties> TerrainToolProperties { get; set; }

        public TerrainTool()
        {
            TerrainToolProperties = new List<TerrainToolProperties>();
        }
    }
}
