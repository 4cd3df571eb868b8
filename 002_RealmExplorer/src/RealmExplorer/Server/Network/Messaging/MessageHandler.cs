/*
 * Base for message handlers: it holds the network processor, entity layer and terrain layer that
 * derived handlers use to read state and send replies.
 */
using Artemis;
using Lidgren.Network;
using RealmExplorer.Server.Components;

namespace RealmExplorer.Server.Network.Messaging
{
    public abstract class MessageHandler
    {
        #region Public Properties

        public INetworkProcessor NetworkProcessor { get; set; }

        public IEntityLayer EntityLayer { get; set; }

        public ITerrainLayer TerrainLayer { get; set; }

        #endregion

        #region Constructors
        /// <summary>
        /// Stores the three layers as given; each can still be replaced later through its public
        /// setter.
        /// </summary>
        protected MessageHandler(INetworkProcessor networkProcessor, IEntityLayer entityLayer, ITerrainLayer terrainLayer)
        {
            this.NetworkProcessor = networkProcessor;
            this.EntityLayer = entityLayer;
            this.TerrainLayer = terrainLayer;
        }
        #endregion
    }
}
