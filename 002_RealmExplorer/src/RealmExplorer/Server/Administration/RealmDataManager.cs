/*
 * Maps realm ids to folders under the user's application data directory, hands out new realm ids,
 * and reads and writes each realm's Settings.xml together with a separate Bans.xml. GetAllRealms
 * loads every numbered folder that has a Settings.xml through LoadSettings, and re-saves any realm
 * that was upgraded on load. SaveRealm gives a realm with id -1 the next free id, creates its
 * folder, writes the settings and then the bans through SaveBans. Both writers retry on failure,
 * while the loader logs failures and returns null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using RealmExplorer.Utilities;

namespace RealmExplorer.Server.Administration
{
	public class RealmDataManager
	{
		/// <summary>
		/// These paths are worked out once, when the class is first used, so ServerFolder and
		/// ScriptsFolder follow the process's current directory at that moment.
		/// </summary>
		public class ServerStorageInfo
		{
			//READONLY
			public const string SettingsFileName = "Settings.xml";
			public const string RealmExplorerFolderName = ".RealmExplorer";
			public const string RealmsFolderName = "Realms";
			public const string ScriptsFolderName = "Scripts";
			public const string ServerFolderName = "Server";
			public const string BansFileName = "Bans.xml";

			
			/// <summary>
			/// Default: [AppData]\.RealmExplorer
			/// </summary>
			public static readonly string BasePath = Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
				RealmExplorerFolderName);

			/// <summary>
			/// Default: [AppData]\.RealmExplorer\Realms
			/// </summary>
			public static readonly string RealmsFolder = 
				Path.Combine(BasePath, RealmsFolderName);
			
			
			/// <summary>
			/// Default: [CurrentDirectory]\Server
			/// </summary>
			public static readonly string ServerFolder = 
				Path.Combine(System.Environment.CurrentDirectory, ServerFolderName);

			
			/// <summary>
			/// Default: [CurrentDirectory]\Server\Scripts
			/// </summary>
			public static readonly string ScriptsFolder = 
				Path.Combine(ServerFolder, ScriptsFolderName);
		}

		/// <summary>
		/// Folders are named by the id in invariant digits, so id 12 gives
		/// [AppData]\.RealmExplorer\Realms\12.
		/// </summary>
		public static string GetRealmFolder(int realmId)
		{
			return Path.Combine(ServerStorageInfo.RealmsFolder, realmId.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Default: [AppData]\.RealmExplorer\Realms\{RealmId}\Settings.xml
		/// </summary>
		private static string SettingsFile(int realmId)
		{
			var realmFolder = GetRealmFolder(realmId);
			return Path.Combine(realmFolder, "Settings.xml");
		}

		private static string BanFile(int realmId)
		{
			var realmFolder = GetRealmFolder(realmId);
			return Path.Combine(realmFolder, "Bans.xml");
		}

		/// <summary>
		/// Returns the highest numeric folder name, or 0 when the realms folder is missing or has
		/// no numeric subfolders. With folders "1", "3" and "old", "old" fails TryParse and is
		/// dropped, the rest sort to 3, 1, and the loop stops at 3.
		/// </summary>
		private static int GetLastRealmId()
		{
			var lastRealmId = 0;
			var realmFolder = ServerStorageInfo.RealmsFolder;
			if (Directory.Exists(realmFolder))
			{
				var realms = (new DirectoryInfo(realmFolder)).GetDirectories();
				var realmDirs = new List<DirectoryInfo>();
				int realmNumber;
				foreach (var realm in realms)
				{
					if (int.TryParse(realm.Name, out realmNumber))
						realmDirs.Add(realm);
				}
				realmDirs = realmDirs.OrderByDescending(d => int.Parse(d.Name)).ToList();
				
				foreach (var realmDir in realmDirs)
				{
					if (int.TryParse(realmDir.Name.Trim(), out lastRealmId))
						break;
				}
				
			}
			return lastRealmId;
		}

		/// <summary>
		/// With realms 1 and 3 on disk this gives 4, so a gap such as 2 is not reused; an empty
		/// store gives 1.
		/// </summary>
		public static int GetNextRealmId()
		{
			return GetLastRealmId() + 1;
		}

		/// <summary>
		/// The file is overwritten, not appended. A failed write is retried up to ten times, 25 ms
		/// apart, by recursion; after that the error is logged and rethrown inside an IOException.
		/// </summary>
		private static void SaveBans(Settings realm, int tryCount = 0)
		{
			var banFile = BanFile(realm.RealmId);
			try
			{
				using (TextWriter tw = new StreamWriter(banFile, false, Encoding.UTF8))
					tw.Write(QuickSerializer.QuickSerializeXml(realm.Bans));
			}
			catch (Exception ex)
			{
				if (tryCount < 10)
				{
					Thread.Sleep(25);
					SaveBans(realm, tryCount + 1);
				}
				else
				{
					Logger.LogException(ex);
					var newEx = new IOException("Unable to write to ban file: " + banFile + ". Check the log file or InnerException for more details.", ex);
					throw newEx;
				}
			}
		}

		/// <summary>
		/// Returns null when Settings.xml is missing or when reading either file throws, and the
		/// error is logged. Version is read before Initialize, so a file at version 3 that is
		/// migrated to 6 comes back flagged Upgraded. A missing Bans.xml gives an empty ban list.
		/// </summary>
		private static Settings LoadSettings(int realmId)
		{
			var settingsFile = SettingsFile(realmId);
			var banFile = BanFile(realmId);
			if (File.Exists(settingsFile))
			{
				try
				{
					using (TextReader tr = new StreamReader(settingsFile, Encoding.UTF8))
					{
						var settings = QuickSerializer.QuickDeserializeXml<Settings>(tr.ReadToEnd());
						var lastVersion = settings.Version;
						settings.Initialize();
						if (settings.Version > lastVersion)
							settings.Upgraded = true;
						if (File.Exists(banFile))
						using (TextReader br = new StreamReader(banFile, Encoding.UTF8))
						{
							var bans = br.ReadToEnd();
							settings.Bans = QuickSerializer.QuickDeserializeXml<List<Ban>>(bans);
						}
						else
							settings.Bans = new List<Ban>();
						return settings;
					}
				}
				catch (Exception ex)
				{
					Logger.LogException(ex);
					return null;
				}
			}

			return null;
		}

		public static IEnumerable<Settings> GetAllRealms()
		{
			var allRealms = new List<Settings>();
			
			if (!Directory.Exists(ServerStorageInfo.RealmsFolder))
				Directory.CreateDirectory(ServerStorageInfo.RealmsFolder);
						
			var realmFolders = Directory.GetDirectories(ServerStorageInfo.RealmsFolder);	
			// Any folder that has a Settings.xml must have a numeric name, or int.Parse throws.
			// The query is lazy, so each load, and any re-save, happens inside the foreach below,
			// one folder at a time.
			IEnumerable<Settings> realms =
				realmFolders.Where(realm => File.Exists(Path.Combine(realm, "Settings.xml")))	//Get Realm Directories with a Settings file in them
				.Select(realm => int.Parse(Path.GetFileName(realm)))	//Convert the Path to the realms to a RealmId
				.Select(realmId => LoadSettings(realmId));									//Load the Settings from disk
			
			foreach (var realm in realms)
			{
				if (realm != null)
				{
					if (realm.Upgraded)
						SaveRealm(realm);
					allRealms.Add(realm);	
				}
			}
			
			return allRealms;
		}

		/// <summary>
		/// RealmId -1 is the Settings default for an unsaved realm. The id given here stays on the
		/// object, so later saves go to the same folder.
		/// </summary>
		public static void SaveRealm(Settings realmSettings, int tryCount = 0)
		{
			if (realmSettings.RealmId == -1)
			{
				realmSettings.RealmId = GetNextRealmId();
			}
			var realmFolder = GetRealmFolder(realmSettings.RealmId);
			if (!Directory.Exists(ServerStorageInfo.RealmsFolder))
				Directory.CreateDirectory(ServerStorageInfo.RealmsFolder);
			
			if (!Directory.Exists(realmFolder))
				Directory.CreateDirectory(realmFolder);
			
			var settingsFile = SettingsFile(realmSettings.RealmId);
			
			// Uses the same retry rule as SaveBans: ten retries 25 ms apart, then log and throw an
			// IOException.
			try
			{
				using (TextWriter tw = new StreamWriter(settingsFile, false, Encoding.UTF8))
					tw.Write(QuickSerializer.QuickSerializeXml(realmSettings));
			}
			catch(Exception ex)
			{
				if (tryCount < 10)
				{
					Thread.Sleep(25);
					SaveRealm(realmSettings, tryCount + 1);
				}
				else
				{
					Logger.LogException(ex);
					var newEx = new IOException("Unable to write to settings file: " + settingsFile + ". Check the log file or InnerException for more details.", ex);
					throw newEx;
				}
			}
			
			// Bans are marked XmlIgnore in Settings, so they are written here to their own file.
			SaveBans(realmSettings);
		}

	}
}
