/*
 * Supplies the query suffix that asks a WFS server for its capabilities.
 */
using GIS.Model;

namespace WFS
{
		public class WFS_Capabilities_Request:IGisRequest
		{
				public override string ToString()
				{
						return "?Service=WFS&Request=GetCapabilities";
				}
		}
}
