using System;
using Artemis;
using RealmExplorer.Rpg.Characters;
using RealmExplorer.Server.Components.Effects;
using RealmExplorer.Server.Components.Items;
using RealmExplorer.Rpg.Common;
using RealmExplorer.Server.Network.Messaging;
using RealmExplorer.Server.Scripting;
using RealmExplorer.Utilities;
using System.Xml.Serialization;
using Lidgren.Network;
using RealmExplorer.Network;


namespace RealmExplorer.Server.Components
{
    /// <summary>
    /// A connected player client that has a session, a connection and a readiness flag, and owns
    /// its terrain engine object.
    /// </summary>
    public class Player : Component, Network.Messaging.INetworkClient
    {
        internal GameServer Server;

        /// <summary>
        /// Instance of this player with TerrainEngine
        /// </summary>
        public TerrainEngine.TerrainObjectServer TerrainObject;

        /// <summary>
        /// The session id of this player.
        /// </summary>
        public Guid SessionId { get; set; }

        /// <summary>
        /// Avatar username
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Connection.
        /// </summary>
        public NetConnection Connection { get; set; }

        /// <summary>
        /// True when player is ready for data.
        /// </summary>
        public bool Ready { get; set; }

        /// <summary>
        /// Player IP Address.
        /// </summary>
        public System.Net.IPAddress IpAddress
        {
            get
            {
                // Without a connection, an IPAddress built from zero is returned instead of null.
                return Connection != null ? Connection.RemoteEndPoint.Address : new System.Net.IPAddress(0);
            }
        }

        /// <summary>
        /// Inits the TerrainObject.
        /// </summary>
        public void InitTerrainObject()
        {
            GeneralLog.Log("Initing Objects :");
            NetworkTerrainObject networkTerrain = new NetworkTerrainObject();
            networkTerrain.Plr = this;
            // Server must be set before this is called, since its TerrainServer is used here.
            TerrainObject = new TerrainEngine.TerrainObjectServer(Server.TerrainServer);
            TerrainObject.Handlers = networkTerrain;
        }
    }
}
