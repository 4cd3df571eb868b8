/*
 * Persistable component for placing an item: one flag to place the whole quantity, and a quantity
 * to place that defaults to 1.
 */
using RealmExplorer.Components.Items;


namespace RealmExplorer.Server.Components.Items
{
    public class Placable : Component, RealmExplorer.Components.Items.IPlacable, IPersistableComponent
    {
        public bool PlaceEntireQuantity { get; set; }

        public float QuantityToPlace { get; set; }

        public Placable()
        {
            QuantityToPlace = 1.0f;
        }
    }
}
