/*
 * Holds one slot's id, type, mount slot and item id. An empty Guid marks the slot as empty, and
 * Clear restores that state.
 */
using System;

using RealmExplorer.Rpg.Characters;

namespace RealmExplorer.Rpg.Inventory
{
  public class InventorySlot
  {
    public byte SlotId { get; set; }
    public Guid ItemId { get; set; }
    public byte SlotType { get; set; }
    public MountSlot MountSlot { get; set; }

    public void Clear()
    {
      this.ItemId = Guid.Empty;
    }
    
    public bool IsEmpty
    {
      get { return ItemId == Guid.Empty; }
    }
  }
}
