namespace RealmExplorer.Server.Templates
{
    using System;
    using System.Linq;

    using Artemis;
    using Server.Network;

    /// <summary>
    /// Base class from which all chat command templates inherit from
    /// </summary>
    public abstract class ChatCommandTemplate
    {
        private string _commandName;
        private ChatCommandPermissions _accessMask;

        /// <summary>
        /// The chat command name
        /// </summary>
        public string CommandName
        {
            get
            {
                // The name is read from ChatCommandAttribute once and cached; a class without the
                // attribute returns null and repeats the lookup on every call.
                if (!String.IsNullOrEmpty(this._commandName))
                    return this._commandName;
                var attribute = this.GetType()
                                .GetCustomAttributes(typeof(ChatCommandAttribute), true)
                                .FirstOrDefault() as ChatCommandAttribute;
                if (attribute != null)
                    this._commandName = attribute.Name;
                return this._commandName;
            }
        }

        /// <summary>
        /// The access level of this command
        /// </summary>
        public ChatCommandPermissions AccessMask
        {
            get
            {
                // None doubles as "not yet loaded", so a command whose attribute declares None is
                // looked up again on each access and still returns None.
                if (this._accessMask != ChatCommandPermissions.None)
                    return this._accessMask;
                var attribute = this.GetType()
                                .GetCustomAttributes(typeof(ChatCommandAttribute), true)
                                .FirstOrDefault() as ChatCommandAttribute;
                if (attribute != null)
                    this._accessMask = attribute.AccessMask;
                return this._accessMask;
            }
        }

        /// <summary>
        /// Executes when this command is called
        /// </summary>
        /// <param name="speaker"></param>
        /// <param name="text"></param>
        public abstract void Process(Entity speaker, string text);

        #region Getters/Setters

        /// <summary>
        /// Gets the server entity layer
        /// </summary>
        protected IEntityLayer EntityLayer { get; private set; }
        /// <summary>
        /// Sets the server entity layer
        /// </summary>
        /// <param name="entityLayer"></param>
        public void SetEntityLayer(IEntityLayer entityLayer)
        {
            this.EntityLayer = entityLayer;
        }

        /// <summary>
        /// Gets the server terrain layer
        /// </summary>
        protected ITerrainLayer TerrainLayer { get; private set; }
        /// <summary>
        /// Sets the server terrain layer
        /// </summary>
        /// <param name="terrainLayer"></param>
        public void SetTerrainLayer(ITerrainLayer terrainLayer)
        {
            this.TerrainLayer = terrainLayer;
        }

        /// <summary>
        /// Gets the server network processor
        /// </summary>
        internal INetworkProcessor NetworkProcessor { get; private set; }
        /// <summary>
        /// Sets the server network processor
        /// </summary>
        /// <param name="networkProcessor"></param>
        internal void SetNetworkProcessor(INetworkProcessor networkProcessor)
        {
            this.NetworkProcessor = networkProcessor;
        }

        /// <summary>
        /// Gets the text messenger.
        /// </summary>
        /// <value>The text messenger.</value>
        protected ITextMessenger TextMessenger { get; set; }

        /// <summary>
        /// Sets the text messenger.
        /// </summary>
        /// <param name="textMessenger">The text messenger.</param>
        public void SetTextMessenger(ITextMessenger textMessenger)
        {
            this.TextMessenger = textMessenger;
        }

        #endregion
    }
}
