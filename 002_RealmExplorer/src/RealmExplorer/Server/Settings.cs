/*
 * Holds one realm's configuration as an XML-serializable object. Defaults are set in the
 * constructor, and Initialize steps files written by older versions up to the current one.
 * RealmDataManager reads and writes it, and the properties marked XmlIgnore (bans, seed and flags)
 * are kept out of Settings.xml. The nested Stats class keeps counters that are static and so
 * shared by all realms.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using RealmExplorer.Server.Administration;

namespace RealmExplorer.Server
{
	public class Settings
	{
		/// <summary>
		/// Any stored Version below this is migrated by Initialize. A new setting needs this number
		/// raised and a case added for the old one.
		/// </summary>
		private const int CurrentVersion = 6;

		
		/// <summary>
		/// A new object already has CurrentVersion, so Initialize does nothing for it. RealmId -1
		/// marks a realm that has no folder yet.
		/// </summary>
		public Settings()
		{
			ServerName = "New Realm Explorer Server";
			MaxThreads = System.Environment.ProcessorCount;
			FriendlySeed = string.Empty;
			Port = 10000;
			Password = string.Empty;
			PublishToServerList = true;
			GlobalChatEnabled = true;
			MaxClients = 16;
			RealmId = -1;
			Type = ServerType.Internet;
			MaxCharactersPerAccount = 5;
			AnnounceLogins = true;
			WhiteList = new List<string>();
			Announcements = new List<Announcement>();
			Admins = new List<GameAdmin>();
			DayLengthInMinutes = 60;
			SpawnBlock = new Vector3(0, 0, 0);
			RemoteAdminPassword = "";
			Bans = new List<Ban>();
			ScriptsList = new List<string>();
			Version = CurrentVersion;
			WebQueryPort = 8080;
			EnableWebQuery = false;
		}

		/// <summary>
		/// Runs one case per stored version, from that version upward, until CurrentVersion is
		/// reached. A file at version 3 runs cases 3, 4 and 5 and ends at 6, while a file at 0 runs
		/// them all.
		/// </summary>
		public void Initialize()
		{
			while (Version < CurrentVersion)
			{
				switch (Version)
				{
					case 0:
						GlobalChatEnabled = true;
						Version++;
						break;
					case 1:
						Admins = new List<GameAdmin>();
						Version++;
						break;
					case 2:
						SpawnBlock = new Vector3(10, 22, 10);
						Version++;
						break;
					case 3:
						RealmTime = System.DateTime.MinValue;
						FreezeTime = false;
						// This works out to 1/24, about 0.0417.
						TimeDilationFactor = 1.0f / (24 * 1);
						Version++;
						break;
					case 4:
						ScriptsList = new List<string>();
						Version++;
						break;
					case 5:
						DayLengthInMinutes = 60;
						Version++;
						break;
					case 6:
						WebQueryPort = 8080;
						EnableWebQuery = false;
						Version++;
						break;
				}
			}
		}

		public float DayLengthInMinutes { get; set; } // the length of the day cycle in minutes.
		public int RealmId { get; set; }

		public ServerType Type { get; set; }

		public int Port { get; set; }

		[XmlIgnore]
		public bool ForceSave { get; set; }

		/// <summary>
		/// int.MinValue means the seed has not been worked out yet.
		/// </summary>
		private int _seed = int.MinValue;

		[XmlIgnore]
		public int Seed
		{
			// On first read the seed is taken from the hash of FriendlySeed, made non-negative
			// with Math.Abs, and cached. An empty FriendlySeed still gives a value.
			get
			{
				if (_seed < 0)
					_seed = System.Math.Abs(FriendlySeed.GetHashCode());
				return _seed;
			}
		}

		public string Password { get; set; }

		public string FriendlySeed { get; set; }



		public string ServerName { get; set; }

		public string DisplayName
		{
			get
			{
				// Argument {6} is the newline and is written twice, so the text spans two lines
				// with a blank line between them.
				return string.Format("     Name: {0}   -   Public: {1}   -   Max Players: {2}{6}{6}     Max Threads: {3}   -   Passworded: {4}   -   Port: {5}",
				                     ServerName, PublishToServerList ? "Yes" : "No", MaxClients, MaxThreads, string.IsNullOrEmpty(Password) ? "No" : "Yes",
				                     Port, System.Environment.NewLine);
			}
		}

		public string ServerMOTD { get; set; }

		public bool PublishToServerList { get; set; }

		public bool GlobalChatEnabled { get; set; }
		
		public int MaxClients { get; set; }

		public int MaxThreads { get; set; }

		public byte MaxCharactersPerAccount { get; set; }

		/// <summary>
		/// RealmDataManager stores these in Bans.xml, so they are left out of Settings.xml.
		/// </summary>
		[XmlIgnore]
		public List<Ban> Bans { get; set; }

		public bool AnnounceLogins { get; set; }

		public List<Announcement> Announcements { get; set; }

		public List<GameAdmin> Admins { get; set; }

		public List<string> WhiteList { get; set; }

		//Server Statistics
		public static class Stats
		{
			
			/// <summary>
			/// These are static, so XmlSerializer never writes them, and every Settings instance
			/// sees the same values.
			/// </summary>
			public static int TotalClients { get; set; }
			public static System.TimeSpan TotalUptime { get; set; }
			public static int TotalUpload { get; set; }
			public static int TotalDownload { get; set; }

			public static int CurrentClients { get; set; }
			public static System.TimeSpan CurrentUptime { get; set; }
			public static int CurrentUpload { get; set; }
			public static int CurrentDownload { get; set; }
		}

		public bool WhiteListEnabled { get; set; }

		public bool Running { get; set; }

		/// <summary>
		/// Only LoadSettings sets this, when Initialize raised the version, so that GetAllRealms
		/// re-saves the file.
		/// </summary>
		[XmlIgnore]
		public bool Upgraded { get; set; }

		public string WhiteListKickMessage { get; set; }

		public string RemoteAdminPassword { get; set; }

		public System.DateTime RealmTime { get; set; }
		public bool FreezeTime { get; set; }
		public float TimeDilationFactor { get; set; }

		public bool EnableWebQuery { get; set; }
		public int WebQueryPort { get; set; }
		public byte CurrentWeather { get; set; }
		public bool FreezeWeather { get; set; }


		public Vector3 SpawnBlock { get; set; }

		public int Version { get; set; }
		
		public List<string> ScriptsList { get; set; }
	}
}
