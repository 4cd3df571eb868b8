/*
 * Reads command-line flags, picks settings for a realm and runs a game server until it stops. Main
 * either builds fresh single-player settings for a new realm (realm id -1) or loads a realm's
 * Settings.xml, plus an optional Bans.xml, from a per-realm folder under the user's application
 * data. Single-player mode first kills other processes that share this server's process name. When
 * no settings are found, it prints the realm id and waits for a line of console input.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using RealmExplorer.Server.Administration;
using RealmExplorer.Utilities;

namespace RealmExplorer.Server.BasicServer
{
    internal class Program
    {
        private static readonly string BasePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".RealmExplorer");
        /// <summary>
        /// Const fields are compile-time values, so using RealmsFolderName before its declaration
        /// is fine; static readonly initializers run in textual order, so BasePath is set before
        /// RealmsFolder.
        /// </summary>
        private static readonly string RealmsFolder = Path.Combine(BasePath, RealmsFolderName);
        private const string SettingsFileName = "Settings.xml";
        private const string BansFileName = "Bans.xml";
        private const string RealmExplorerFolderName = ".RealmExplorer";
        private const string RealmsFolderName = "Realms";

        /// <summary>
        /// The id is formatted with the invariant culture, so realm 7 maps to the folder "7" under
        /// RealmsFolder on every locale.
        /// </summary>
        public static string GetRealmFolder(int realmId)
        {
            return Path.Combine(RealmsFolder, realmId.ToString(CultureInfo.InvariantCulture));
        }

        private static string SettingsFile(int realmId)
        {
            return Path.Combine(GetRealmFolder(realmId), SettingsFileName);
        }

        private static string BanFile(int realmId)
        {
            return Path.Combine(GetRealmFolder(realmId), BansFileName);
        }

        private static void Main(string[] args)
        {
            // Defaults are realm 1 in multiplayer mode, with a random numeric seed in the range 0
            // to int.MaxValue - 1.
            int realmId = 1;
            bool singlePlayer = false;
            string serverName = "New Realm";
            string friendlySeed = new Random().Next(int.MaxValue).ToString(CultureInfo.InvariantCulture);

            if (args != null)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    // Flags are matched case-insensitively, and unknown arguments are ignored.
                    string key = args[i].ToLower();
                    switch (key)
                    {
                        case "-realm":
                            if (i + 1 >= args.Length)
                                continue;
                            var value = args[i + 1];
                            // A failed TryParse sets realmId to 0 and leaves the value unconsumed,
                            // so it is then read as the next key.
                            if (!int.TryParse(value, out realmId))
                                continue;
                            i++;
                            continue;
                        case "-singleplayer":
                            singlePlayer = true;
                            continue;
                        case "-name":
                            if (i + 1 >= args.Length)
                                continue;
                            // The value is not skipped with i++, so it is also checked as a key;
                            // underscores become spaces, e.g. "My_Realm" gives "My Realm".
                            value = args[i + 1];
                            serverName = value.Replace("_", " ");
                            continue;
                        case "-seed":
                            if(i + 1 < args.Length)
                                friendlySeed = args[i + 1];
                            continue;
                        default:
                            continue;
                    }
                }
            }


            Settings settings = null;
            if (singlePlayer)
            {
                KillAllBasicServers();
                var coreCount = Environment.ProcessorCount;
                // A realm id of -1 requests a new single-player realm, whose id comes from
                // RealmDataManager.GetNextRealmId.
                if (realmId == -1)
                {
                    // MaxThreads uses half the cores, rounded up, above two cores (8 gives 4, 3
                    // gives 2); with two or fewer, all cores are used.
                    settings = new Settings
                    {
                        MaxClients = 1,
                        PublishToServerList = false,
                        MaxThreads = coreCount > 2 ? (int)(Math.Ceiling(coreCount / 2d)) : coreCount,
                        AnnounceLogins = false,
                        Type = ServerType.SinglePlayer,
                        RealmId = RealmDataManager.GetNextRealmId(),
                        ServerName = serverName,
                        FriendlySeed = friendlySeed,
                        ScriptsList = new System.Collections.Generic.List<string>
                        {
                            "Default"
                        }
                    };
                }
                else
                {
                    settings = LoadSettings(realmId);
                }
            }
            else if (realmId > 0)
            {
                // Multiplayer needs a positive realm id; otherwise settings stays null and the
                // error branch runs.
                settings = LoadSettings(realmId);
            }

            if (settings != null)
            {
                var server = new GameServer(settings);
                server.Start();
                // The loop polls ServerStopped once a second; for a new single-player realm the
                // condition is false at once, so Stop runs right after Start returns.
                while (!(singlePlayer && realmId == -1) && !server.ServerStopped)
                {
                    Thread.Sleep(1000);
                }
                server.Stop();
            }
            else
            {
                Console.WriteLine("Unable to read settings for RealmId: "+realmId);
                Console.ReadLine();
            }
        }

        private static void KillAllBasicServers()
        {
            try
            {
                // The current process is excluded by id so the launcher does not kill itself; the
                // outer catch covers failures while listing processes.
                var processList = Process.GetProcesses().Where(p => (p.ProcessName == "RealmExplorer.Server.BasicServer") && (p.Id != Process.GetCurrentProcess().Id));
                foreach (var process in processList)
                {
                    // Each kill has its own try, so a failure on one process does not stop the
                    // others from being killed.
                    try
                    {
                        if (!process.HasExited)
                        {
                            process.Kill();
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Returns null when Settings.xml is missing; otherwise Initialize runs before Bans is
        /// assigned.
        /// </summary>
        private static Settings LoadSettings(int realmId)
        {
            var settingsFile = SettingsFile(realmId);
            var banFile = BanFile(realmId);
            if (File.Exists(settingsFile))
            {
                using (var rdr = new StreamReader(settingsFile, Encoding.UTF8))
                {
                    var settings = QuickSerializer.QuickDeserializeXml<Settings>(rdr.ReadToEnd());
                    settings.Initialize();

                    //check and load bans if they exist
                    if (File.Exists(banFile))
                    {
                        using (var brdr = new StreamReader(banFile, Encoding.UTF8))
                        {
                            // Bans.xml holds a serialized list of Ban; when the file is absent an
                            // empty list is used, so a returned Settings never has null Bans.
                            settings.Bans = QuickSerializer.QuickDeserializeXml<System.Collections.Generic.List<Ban>>(brdr.ReadToEnd());
                        }
                    }
                    else
                        settings.Bans = new System.Collections.Generic.List<Ban>();

                    return settings;
                }
            }
            return null;
        }
    }
}
