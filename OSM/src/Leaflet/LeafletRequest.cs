/*
 * Builds a tile image URL in the form server/zoom/x/y.png from a center point and zoom, with tile
 * numbers computed by TilesFactory.
 */
using System.Text;
using System.Globalization;

using NetTopologySuite.Geometries;

namespace OSM.Leaflet {
	public class LeafletRequest:OSM_Request{
		static string SEPARATOR="/";
		NumberFormatInfo DotSeparatedFormat=new NumberFormatInfo(){
			NumberDecimalSeparator=".",
			NumberGroupSeparator="",
		};
		public LeafletRequest(string serwer, Point center,double zoom):base(serwer,center,zoom){

		}

		
		public string Server{
			get
			{
				return parameters.Server.ToString();
			}
		}
		public string Zoom
		{
			get
			{
				return parameters.Zoom.ToString();
			}
		}
		public Tile tile{
			get
			{
				// Recomputed on each read; the cast drops any fraction of the zoom.
				return TilesFactory.ByPosition(parameters.Center,(int)parameters.Zoom);
			}
		}
		public string X{
			get
			{
				return tile.X.ToString();
			}
		}
		public string Y{
			get
			{
				return tile.Y.ToString();
			}
		}

		/// <summary>
		/// A '/' is added only if the server lacks one; zoom 1 and center (0,0) give
		/// server/1/1/1.png.
		/// </summary>
		public override string Query(){
			StringBuilder sb=new StringBuilder();
			sb.Append(Server);
			if(!Server.EndsWith(SEPARATOR)) sb.Append(SEPARATOR);

			sb.Append(Zoom);
			sb.Append(SEPARATOR);
			
			sb.Append(X);
			sb.Append(SEPARATOR);

			sb.Append(Y);
			sb.Append(".png");
			
			return sb.ToString();
		}
		
	}
}
