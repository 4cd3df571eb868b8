/*
 * Plain data holder recording a banned username and the reason given.
 */
using System.ServiceModel;
using RealmExplorer.Server;


namespace RealmExplorer.Server
{
	public class Ban
	{
		public string Username
		{
			get;
			set;
		}
		
		public string Reason
		{
			get;
			set;
		}
	}
}
