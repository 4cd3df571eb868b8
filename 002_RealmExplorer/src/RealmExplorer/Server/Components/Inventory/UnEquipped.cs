/*
 * Empty marker component that carries no data, so only its presence on an entity can matter.
 */
using Artemis;
using RealmExplorer.Rpg.Common;


namespace RealmExplorer.Server.Components.Inventory
{
    public class UnEquipped : Component
    {
    }
}
