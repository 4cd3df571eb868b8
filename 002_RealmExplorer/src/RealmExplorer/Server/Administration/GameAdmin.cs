/*
 * Plain data holder pairing an account name with its server administration role.
 */
using System.ServiceModel;
using RealmExplorer.Server;


namespace RealmExplorer.Server.Administration
{
	public class GameAdmin
	{
		public string AccountName
		{
			get;
			set;
		}
		
		public ServerAdminRole Role
		{
			get;
			set;
		}
	}
}
