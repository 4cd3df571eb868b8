#region Using Statements


#endregion

namespace RealmExplorer.Server.Components.Interactions
{
    /// <summary>
    /// Dispenser Components act upon Actor Components and spawn a different Entity for the Actor
    /// </summary>
    public class Dispenser : Component, IPersistableComponent
    {
        
    }
}
