/*
 * Plain data holder pairing an announcement message text with an integer interval.
 */
using System.ServiceModel;
using RealmExplorer.Server;


namespace RealmExplorer.Server.Administration
{
	public class Announcement
	{
		public int Interval
		{
			get;
			set;
		}
		
		public string Message
		{ 
			get;
			set;
		}
	}
}
