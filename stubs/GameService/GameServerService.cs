// Stand-in for the outside account and server-list web service, written for this project: the service
// itself. It keeps the listings game servers register in memory, by GameServerId, and writes the whole
// list on every change. VerifySession is the account and licence check; the stand-in holds no accounts
// and no licences, so it refuses every session.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;

using DalroTra.Public.GameServerList;
using DalroTra.Public.ServiceContracts;
using DalroTra.Public.Session;

namespace GameService
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class GameServerService : IGameServerService
    {
        private readonly Dictionary<Guid, GameServer> _servers = new Dictionary<Guid, GameServer>();
        private readonly TextWriter _output;

        public GameServerService(TextWriter output)
        {
            _output = output;
        }

        /// <summary>
        /// Refuses every session: there is no account that could own it.
        /// </summary>
        public SessionVerficiationResponse VerifySession(Guid sessionId)
        {
            var response = new SessionVerficiationResponse
            {
                VerificationCode = SessionResponseCode.InvalidSession,
                Verified = false
            };

            lock (_servers)
            {
                _output.WriteLine("VERIFY {0} {1}", sessionId, response.VerificationCode);
            }

            return response;
        }

        public GameServer Register(GameServer gameServer)
        {
            if (gameServer == null)
                return new GameServer();

            lock (_servers)
            {
                var listing = Add(gameServer);
                PrintList();
                return listing;
            }
        }

        public void UnRegister(GameServer gameServer)
        {
            if (gameServer == null)
                return;

            lock (_servers)
            {
                if (_servers.Remove(gameServer.GameServerId))
                    PrintList();
            }
        }

        public Guid UpdateOrRegisterServer(GameServer gameServer)
        {
            if (gameServer == null)
                return Guid.Empty;

            lock (_servers)
            {
                var result = Guid.Empty;

                if (_servers.ContainsKey(gameServer.GameServerId))
                {
                    gameServer.Address = GetCallerAddress() ?? _servers[gameServer.GameServerId].Address;
                    _servers[gameServer.GameServerId] = gameServer;
                }
                else
                {
                    result = Add(gameServer).GameServerId;
                }

                PrintList();
                return result;
            }
        }

        /// <summary>
        /// Writes the list: a line "LIST count", then one "SERVER" line for each listing.
        /// </summary>
        public void PrintList()
        {
            lock (_servers)
            {
                _output.WriteLine("LIST {0}", _servers.Count);

                foreach (var s in _servers.Values.OrderBy(s => s.Name))
                {
                    _output.WriteLine(
                        "SERVER id={0} name=\"{1}\" address={2} port={3} players={4}/{5} private={6} version={7} game={8}",
                        s.GameServerId, s.Name, s.Address, s.Port, s.PlayerCount, s.MaxPlayers, s.Private, s.Version,
                        s.GameId);
                }

                _output.Flush();
            }
        }

        /// <summary>
        /// Keeps the listing under a new GameServerId. Call under the lock.
        /// </summary>
        private GameServer Add(GameServer gameServer)
        {
            gameServer.GameServerId = Guid.NewGuid();
            gameServer.Address = GetCallerAddress();
            _servers.Add(gameServer.GameServerId, gameServer);
            return gameServer;
        }

        /// <summary>
        /// The address the calling game server is reached at: where its call came from.
        /// </summary>
        private static string GetCallerAddress()
        {
            var context = OperationContext.Current;
            if (context == null || !context.IncomingMessageProperties.ContainsKey(RemoteEndpointMessageProperty.Name))
                return null;

            var remote = (RemoteEndpointMessageProperty)context.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
            return remote.Address;
        }
    }
}
