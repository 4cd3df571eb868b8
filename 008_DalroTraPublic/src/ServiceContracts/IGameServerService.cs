using System;
using System.ServiceModel;

using DalroTra.Public.GameServerList;
using DalroTra.Public.Session;

namespace DalroTra.Public.ServiceContracts
{
    /// <summary>
    /// The game service a game server talks to: it keeps the public server list and verifies
    /// the sessions of the players that connect.
    /// </summary>
    [ServiceContract(Namespace = "http://dalrotra.example/")]
    public interface IGameServerService
    {
        /// <summary>
        /// Checks the session a player logged on with (account and licence).
        /// </summary>
        [OperationContract]
        SessionVerficiationResponse VerifySession(Guid sessionId);

        /// <summary>
        /// Adds the server to the list; the result carries the GameServerId it was given.
        /// </summary>
        [OperationContract]
        GameServer Register(GameServer gameServer);

        /// <summary>
        /// Removes the server with the listing's GameServerId from the list.
        /// </summary>
        [OperationContract]
        void UnRegister(GameServer gameServer);

        /// <summary>
        /// Updates the listing with its GameServerId, or registers it anew when the list does
        /// not hold it. Returns Guid.Empty after an update, else the GameServerId given anew.
        /// </summary>
        [OperationContract]
        Guid UpdateOrRegisterServer(GameServer gameServer);
    }
}
