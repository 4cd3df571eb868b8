using Artemis;
using RealmExplorer.Server.Components;
using RealmExplorer.Server.Network;
using RealmExplorer.Server.Network.Messaging;

namespace RealmExplorer.Server
{
    /// <summary>
    /// Game logic from scripts: every class implementing this is created at start, handed the
    /// layers and subscribed to the server's events. Only one that is also IInternal gets the
    /// GameServer itself.
    /// </summary>
    public interface IGameEvents
    {
        void SetEntityLayer(IEntityLayer entityLayer);
        void SetTextMessenger(ITextMessenger textMessenger);
        void SetGameServer(GameServer gameServer);

        void OnStart();
        void OnStop();
        void OnShutDown();

        void OnCreateEntity(Entity entity);
        void OnDeleteEntity(Entity entity);
        void OnAddComponent(Entity entity, Component component);
        void OnRemoveComponent(Entity entity, Component component);

        void OnPlayerJoin(Player player, Character character);
        void OnPlayerLeave(Player player, Character character);

        void OnClientConnect(INetworkClient client);
        void OnClientDisconnect(INetworkClient client);
    }
}
