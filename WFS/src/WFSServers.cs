/*
 * Specialises GisServers for WFS by passing a WFSConfigProvider to the base constructor.
 */
using GIS;
using WFS.Model;

namespace WFS
{
	public class WFSServers : GisServers
	{
		#region ------------- Init --------------

		public WFSServers(string servers, string cacheStore, string configurationsPath):base(servers,new WFSConfigProvider(), cacheStore, configurationsPath)
		{
		}

		#endregion
	}
}
