// Stand-in for the outside account and server-list web service, written for this project: a small host
// program serving DalroTra.Public.ServiceContracts.IGameServerService over BasicHttpBinding (no security)
// on this machine. It keeps the server list in memory and prints it on every change. It holds no accounts
// and no licences: every session check is refused.
using System;
using System.ServiceModel;
using System.Threading;

using DalroTra.Public.ServiceContracts;

namespace GameService
{
    public static class Program
    {
        /// <summary>
        /// The address served when the command line names none.
        /// </summary>
        public const string DefaultAddress = "http://localhost:8733/services/GameServer/GameServerService.svc";

        /// <summary>
        /// GameService.exe [address | port]: serves the game service at the address (an http URL on this
        /// machine) or at the default path on the given port, until the process is ended (Ctrl+C or a signal).
        /// </summary>
        public static int Main(string[] args)
        {
            Uri address;
            try
            {
                address = GetAddress(args);
            }
            catch (FormatException ex)
            {
                Console.Error.WriteLine(ex.Message);
                Console.Error.WriteLine("Usage: GameService.exe [address | port]   (default " + DefaultAddress + ")");
                return 1;
            }

            var service = new GameServerService(Console.Out);
            var binding = new BasicHttpBinding(BasicHttpSecurityMode.None)
            {
                HostNameComparisonMode = HostNameComparisonMode.Exact
            };

            using (var host = new ServiceHost(service))
            {
                host.AddServiceEndpoint(typeof(IGameServerService), binding, address);
                host.Open();

                Console.WriteLine("GameService listening at {0}", address);
                service.PrintList();

                Thread.Sleep(Timeout.Infinite);
            }

            return 0;
        }

        private static Uri GetAddress(string[] args)
        {
            if (args.Length == 0)
                return new Uri(DefaultAddress);

            int port;
            if (int.TryParse(args[0], out port))
                return new UriBuilder(DefaultAddress) { Port = port }.Uri;

            return new Uri(args[0]);
        }
    }
}
