/*
 * Pairs an appearance id with the mount slot it occupies.
 */
using RealmExplorer.Rpg.Characters;

namespace RealmExplorer.Rpg.Common
{
  public class MountedItem
  {
    public ushort AppearanceId { get; set; }
    public MountSlot MountSlot { get; set; }
  }
}
