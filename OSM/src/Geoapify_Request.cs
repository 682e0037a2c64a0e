/*
 * Builds a query URL for a static-map image service from two corner points. The base constructor
 * gets no center and zoom 1, so only its address is used. Center, size and zoom come from this
 * class's own properties, which Query joins with the fixed style and key.
 */
using NetTopologySuite.Geometries;

namespace OSM
{
	public class Geoapify_Request:OSM_Request{

		Point point1 = null;
		Point point2 = null;
		string style = "style=osm-carto";
		int TILESIZE = 256;
		string apiKey = "apiKey=YOUR_GEOAPIFY_API_KEY";

		public Geoapify_Request(Point point1, Point point2) 
			:base("https://maps.geoapify.com/v1/staticmap",null,1)
		{
			this.point1=point1;
			this.point2=point2;
		}

		string MAP_width
		{
			get
			{
				// Width is TILESIZE times Width/Height of the box: corners (18,52) and
				// (20,53) give a ratio of 2, so width=512, while height stays 256.
				return "width=" + ((int)(TILESIZE*XYRatio())).ToString();
			}
		}
		string MAP_height
		{
			get
			{
				return "height=" + TILESIZE.ToString();
			}
		}
		string center
		{
			get
			{
				return "center=lonlat:"+Format(Center);
			}
		}
		double XYRatio(){
			return Width/Height;
		}
		double Height
		{
			get
			{
				return point2.Y - point1.Y;
			}
		}
		double Width
		{
			get
			{
				return point2.X - point1.X;
			}
		}
		public Point Center
		{
			get
			{
				double x=point1.X+(point2.X-point1.X)*.5;
				double y=point1.Y+(point2.Y-point1.Y)*.5;
				
				return new Point(x,y);
			}
		}

		string zoom
		{
			get
			{
				// Always 12, whatever the points span.
				return "zoom="+12;
			}
		}

		public override string Query(){
			return address+"?"+style+"&"+MAP_height+"&"+MAP_width+"&"+center+"&"+zoom+"&"+apiKey;
		}
	}
}
