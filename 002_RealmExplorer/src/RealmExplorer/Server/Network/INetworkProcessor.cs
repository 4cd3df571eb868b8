/*
 * Kicks, bans, the content around a player's blocks, registration with the game service and chat
 * commands also go through it. OnPlayerJoin and OnPlayerLeave have the signature of IGameEvents'
 * join and leave handlers. Being settable, they can be combined with +=.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Artemis;
using DalroTra.Public.ServiceContracts;
using DalroTra.Public.Session;
using Lidgren.Network;
using RealmExplorer.Network;
using RealmExplorer.Server.Components;
using RealmExplorer.Server.Data;
using RealmExplorer.Server.Network.Messaging;
using RealmExplorer.Server.Network.Messaging.Handlers;

namespace RealmExplorer.Server.Network
{
    /// <summary>
    /// The server's network side: the Lidgren server, message creation and sending, the session
    /// service and the text messages.
    /// </summary>
    public interface INetworkProcessor : ITextMessenger
    {
        Settings Settings { get; }
        NetServer Server { get; }
        IEntityLayer EntityLayer { get; }
        ConnectionHandler ConnectionHandler { get; }
        /// <summary>
        /// ChannelFactory&lt;T&gt;.CreateChannel gives an IGameServerService, the type of client
        /// that VerifySession takes.
        /// </summary>
        ChannelFactory<IGameServerService> Factory { get; }

        OnJoinedPlayerConnectionChange OnPlayerJoin { get; set; }
        OnJoinedPlayerConnectionChange OnPlayerLeave { get; set; }

        void Start();
        void Process();
        void Stop();

        OutgoingMessage CreateMessage(NetDeliveryMethod deliveryMethod, int sequenceChannel, OutgoingMessage.RecipientTargets recipientTargets, OutgoingMessage.ExclusionTargets exclusionsTargets);
        OutgoingMessage CreateMessage(NetDeliveryMethod deliveryMethod, int sequenceChannel, OutgoingMessage.RecipientTargets recipientTargets, OutgoingMessage.ExclusionTargets exclusionsTargets, MessageHeaders header);
        OutgoingMessage CreateMessage(NetDeliveryMethod deliveryMethod, int sequenceChannel, OutgoingMessage.RecipientTargets recipientTargets, OutgoingMessage.ExclusionTargets exclusionsTargets, MessageHeaders header, ulong uniqueId);
        OutgoingMessage CreateMessage(NetDeliveryMethod deliveryMethod, int sequenceChannel, OutgoingMessage.RecipientTargets recipientTargets, OutgoingMessage.ExclusionTargets exclusionsTargets, MessageHeaders header, ulong uniqueId, bool deleteComponent);
        /// <summary>
        /// These two take the place of the explicit delivery, channel, recipient, exclusion and
        /// header arguments above. INetworkComponent exposes the same five values through its
        /// getters.
        /// </summary>
        OutgoingMessage CreateMessage(INetworkComponent component, ulong uniqueId);
        OutgoingMessage CreateMessage(INetworkComponent component, ulong uniqueId, bool deleteComponent);

        /// <summary>
        /// readyOnly defaults to true; INetworkClient.Ready is set once a client has asked for its
        /// data.
        /// </summary>
        void SendMessage(OutgoingMessage message, bool readyOnly = true);
        void SendDisconnect(NetConnection connection, DisconnectReason message);
        void SendKick(INetworkClient client, string reason);
        void SendBan(INetworkClient client, string username, string reason);

        void SetNetworkDirty(INetworkComponent component);
        /// <summary>
        /// localBlocks has the element type of ITerrainLayer.GetLocalBlocks, which lists the blocks
        /// around a given block.
        /// </summary>
        void SendAllLocalContent(Player player, IEnumerable<VectorI3> localBlocks, bool initialLoad = false);
        void SendToAllLocal(Entity entity, Transform transform, VectorI3 previousBlock);

        SessionVerficiationResponse VerifySession(IGameServerService client, Guid sessionId);
        void RegisterServerWithGameService(Guid gameId, string version);
        void UnRegisterServerWithGameService();
        void UpdateGameService(int interval);

        void ProcessChat(ChatCommandData chatCommandData);
    }
}
