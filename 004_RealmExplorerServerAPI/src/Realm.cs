using RealmExplorer.Server.Administration;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace RealmExplorer.Server.API
{
	/// <summary>
	/// Wrapper for all actions that can be performed on a RealmExplorer server.
	/// </summary>
	public class Realm
	{
		/// <summary>
		/// Gets or sets the settings for this realm.
		/// </summary>
		/// <value>The settings.</value>
		public Settings Settings
		{
			get { return this._settings; }
			set
			{
				if (value == null)
				{
					// The constructor assigns through this setter, so every Realm holds non-null
					// settings and later calls can read Settings without a check.
					throw new ArgumentNullException(nameof(value), "Settings property cannot be null.");
				}

				this._settings = value;
			}
		}

		/// <summary>
		/// Get a list of script subfolders in the server scripts folder.
		/// </summary>
		/// <returns>A list of script subfolders.</returns>
		public static List<string> GetScriptFoldersList()
		{
			var scriptFolders = new List<string>();

			var parentFolder = RealmDataManager.ServerStorageInfo.ScriptsFolder;

			// A missing scripts folder yields an empty list rather than an exception, so callers
			// can bind the result directly.
			if (!Directory.Exists(parentFolder))
			{
				return scriptFolders;
			}

			var di = new DirectoryInfo(parentFolder);
			// Sorting by name keeps the list order stable for display, since GetDirectories gives
			// no order.
			IOrderedEnumerable<DirectoryInfo> directories = di.GetDirectories().OrderBy(d => d.Name);
			scriptFolders.AddRange(directories.Select(directoryInfo => directoryInfo.Name));

			return scriptFolders;
		}

		private Settings _settings;

		/// <summary>
		/// Initializes a new instance of the <see cref="Realm"/> class.
		/// </summary>
		/// <param name="realmSettings">Settings for the realm.</param>
		public Realm(Settings realmSettings)
		{
			if (realmSettings == null)
			{
				throw new ArgumentNullException(nameof(realmSettings), "realmSettings parameter cannot be null.");
			}

			this.Settings = realmSettings;
		}

		/// <summary>
		/// Deletes the settings for this realm from disk.
		/// </summary>
		public void Delete()
		{
			// Can't delete a new realm since it hasn't been saved.
			if (this.Settings.RealmId < 1)
			{
				return;
			}

			// Deletion removes the whole realm folder recursively, including anything stored
			// beside the settings.
			var folder = RealmDataManager.GetRealmFolder(this.Settings.RealmId);
			if (Directory.Exists(folder))
			{
				Directory.Delete(folder, true);
			}
		}

		/// <summary>
		/// Retrieves a list of all multi-player realms from the data store.
		/// </summary>
		/// <returns>A list of <see cref="Settings"/>.</returns>
		public static IEnumerable<Settings> GetMultiPlayerServers()
		{
			// Every type other than SinglePlayer counts as multi-player, so a new ServerType value
			// lands here by default.
			return RealmDataManager.GetAllRealms().Where(realm => realm.Type != ServerType.SinglePlayer);
		}

		/// <summary>
		/// Retrieves a list of single player realms from the data store.
		/// </summary>
		/// <returns>A list of <see cref="Settings"/>.</returns>
		public static IEnumerable<Settings> GetSinglePlayerServers()
		{
			return RealmDataManager.GetAllRealms().Where(realm => realm.Type == ServerType.SinglePlayer);
		}

		/// <summary>
		/// Saves settings for a realm to disk. This will override any existing settings.
		/// </summary>
		public void Save()
		{
			RealmDataManager.SaveRealm(this.Settings);
		}
	}
}
