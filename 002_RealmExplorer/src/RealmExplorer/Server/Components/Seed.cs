/*
 * Component holding the realm seed as a string; it is not marked persistable or networked, and it
 * has no logic.
 */
using RealmExplorer.Components;
using RealmExplorer.Server.Network;
using RealmExplorer.Server.Network.Messaging;
using RealmExplorer.Rpg.Common;
using System.Xml.Serialization;


namespace RealmExplorer.Server.Components
{
    public class Seed : Component
    {
        /// <summary>
        /// The seed.
        /// </summary>
        public string RealmSeed { get; set; }
    }
}
