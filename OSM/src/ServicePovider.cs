/*
 * Reads the tile server address and the start map link from OSM_Config; SzansaServer returns a
 * fixed address that does not come from the configuration.
 */
namespace OSM
{
	public class ServicePovider
	{
		public static string Tiles{
			get
			{
				return OSM_Config.Config.AsString("LeafletAdress");
			}
		}
		public static string InitialPosition
		{
			get
			{
				return OSM_Config.Config.AsString("DefaultMapLink");
			}
		}
	}

	public class SzansaServer{
		public static string Address
		{
			get
			{
				return "http://192.168.9.210/hot/";
			}
		}
	}
}
