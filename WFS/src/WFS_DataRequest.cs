/*
 * Builds a WFS 2.0.0 GetFeature query from the type names, an output projection and an area.
 */
using System;
using DotSpatial.Projections;
using GIS.Model;
using GML.OGC;

namespace WFS
{
		public class WFS_Data_Request : IGisRequest
		{
				public WFS_Area Area { get; set; }
						/// <summary>A.B,N..X</summary>
				public string	Typenames { get; set; }
						/// <summary>A.B,N..X or A,B,...Z</summary>
				public string	Typename { get; set; }

				private readonly string service = "SERVICE=WFS";
				private readonly string request = "&REQUEST=GetFeature&VERSION=2.0.0";

				public ProjectionInfo CRC;

				private int _startIndex;
				private int _count;

				public WFS_Data_Request()
				{
					_startIndex = 0;
					_count = 0;
					CRC = null;
				}

				/// <summary>
				/// クエリ文字列化
				/// </summary>
				public override string ToString()
				{
						// Throws WFS_Error_NotInitializedRequest unless CRC, Area, Typenames and
						// Typename are all set.
						if (! IsInitialized()) { throw new WFS_Error_NotInitializedRequest(); }

						// Area contributes its own ToString, so BBOX gets four six-decimal
						// coordinates plus the area's CRS, for example
						// "&BBOX=1.000000,2.000000,3.000000,4.000000," followed by the GML code.
						return "?" + service + request + "&TYPENAMES=" + Typenames + "&TYPENAME=" + Typename + "&SRSNAME=" + new CRS(CRC).GmlValue +
								"&BBOX=" + Area;
				}

				private bool IsInitialized()
				{
						if (CRC == null) { return false; }
						if (Area == null) { return false; }
						if (string.IsNullOrEmpty(Typenames)) { return false; }
						if (string.IsNullOrEmpty(Typename)) { return false; }
						return true;
				}

				public void SetRange(int startIndex, int count)
				{
						_startIndex = startIndex;
						_count = count;
				}
		}

		/// <summary>
		/// Derives from ArgumentNullException, so handlers for ArgumentNullException or
		/// ArgumentException also catch it.
		/// </summary>
		public class WFS_Error_NotInitializedRequest : ArgumentNullException
		{
		}
}
