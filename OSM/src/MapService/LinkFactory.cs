/*
 * Finds the zoom/latitude/longitude segment in a map link's fragment, such as "#10/50.1/19.9". It
 * either rebuilds the link around a new center or, through subclasses, reads zoom and position
 * from it. getZoomAndPosition does the search and throws on links that lack the segment; GetZoom
 * and ReplaceCenter build on it.
 */
using System;
using System.Globalization;
using System.Text;
using System.Linq;

namespace OSM.MapService
{
	public class LinkFactory
	{
		protected string address;

		protected LinkFactory(string address)
		{
			this.address = address;
		}
		static public string ReplaceCenter(string baseLink,NetTopologySuite.Geometries.Point center){
			try{
				var factory=new LinkFactory(baseLink);
				var zoomAndPosition=factory.getZoomAndPosition();
				
				// The link is cut around the first occurrence of the segment, so everything before
				// and after it is kept.
				var pos=baseLink.IndexOf(zoomAndPosition);
				var prefix=baseLink.Substring(0,pos);

				var part2Start=pos+zoomAndPosition.Length;
				var postfix=baseLink.Substring(part2Start);

				// Latitude goes before longitude: zoom 10 with center X 20.5, Y 50.25 gives
				// "10/50.2500/20.5000".
				string c_lon=center.X.ToString("0.0000",format());
				string c_lat=center.Y.ToString("0.0000",format());


				var stb=new StringBuilder();
				stb.Append(prefix);
				stb.Append(factory.GetZoom());
				stb.Append("/");
				stb.Append(c_lat);
				stb.Append("/");
				stb.Append(c_lon);
				stb.Append(postfix);
				return stb.ToString();
			}catch(Exception ){
				return baseLink;
			}
		}
		protected string GetZoom()
		{
			return getZoomAndPosition().Split("/".ToArray())[0];
		}
		protected string getZoomAndPosition()
		{
			var parts=address.Split("#".ToArray());
			if(parts.Length<2)
				throw new Library.InvaildInputException();
			
			if(parts[1].Split("/".ToArray()).Length<3)
				throw new Library.InvaildInputException();
			var start=parts[1];
			// Drops everything up to the first '=', so "map=10/50.1/19.9&layers=H" becomes
			// "10/50.1/19.9&layers=H".
			var pos=start.IndexOf("=");
			if(pos>-1)
				start=start.Replace(start.Substring(0,pos+1),"");
			// The first '&' piece that passes isZoomAndPositionParam is taken; First throws if
			// none does.
			return start.Split("&".ToArray()).ToList().Where(p=>
				isZoomAndPositionParam(p)).First();
		}

		protected bool isZoomAndPositionParam(string p)
		{
			// Needs exactly three pieces: an integer zoom and two numbers with '.' as the decimal
			// separator.
			var parts=p.Split("/".ToArray());
			if(parts.Length!=3)
				return false;
			int iv;
			if(!Int32.TryParse(parts[0], out iv))
				return false;
			if(double.IsNaN(parseDouble(parts[1])))
				return false;
			if(double.IsNaN(parseDouble(parts[2])))
				return false;
			return true;
		}

		private static NumberFormatInfo format()
		{
			return new NumberFormatInfo{
				NumberDecimalSeparator=".",
				NumberDecimalDigits=3
			};
		}

		protected static double parseDouble(string val)
		{
			try{
				return double.Parse(val,format());
			}catch(Exception ){}
			// NaN marks text that failed to parse.
			return Double.NaN;
		}
	}
}
