/*
 * Persistable component holding one byte, SizeModification, so its value can only range from 0 to
 * 255.
 */
using RealmExplorer.Components;


namespace RealmExplorer.Server.Components
{
    public class InventoryExpander : Component, RealmExplorer.Components.IInventoryExpander, IPersistableComponent
    {
        public byte SizeModification { get; set; }
    }
}
