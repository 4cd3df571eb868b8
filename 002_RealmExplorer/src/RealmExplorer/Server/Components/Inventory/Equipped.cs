#region Using Statements

using RealmExplorer.Server.Components;

#endregion

namespace RealmExplorer.Server.Components.Inventory
{
    /// <summary>
    /// Marker Component denoting this Entity is equipped in a character inventory
    /// </summary>
    public class Equipped : Component
    {
		
    }
}
