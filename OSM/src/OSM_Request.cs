/*
 * Base for map requests that keeps server, center and zoom in an OSM_Params and gives subclasses
 * text helpers; Query gives "" unless overridden.
 */
using NetTopologySuite.Geometries;
using System.Globalization;

namespace OSM
{
	public class OSM_Request
	{
		protected OSM_Params parameters;
		public OSM_Request(string serwer, Point center, double zoom)
		{
			parameters=new OSM_Params(serwer);
			parameters.Add(new CenterParam(center));
			parameters.Add(new ZoomParam(zoom));
		}
		
		protected string address{
			get
			{
				return parameters.Server.ToString();
			}
		}

		protected string Format(Point c)
		{
			// ToString with only a provider uses the general format, so just the '.' separator
			// applies: (19.5,52.25) becomes "19.5,52.25", longitude first.
			string x=c.X.ToString(format);
			string y=c.Y.ToString(format);
			return x+","+y;
		}

		protected NumberFormatInfo format
		{
			get
			{
				return new NumberFormatInfo{
					NumberDecimalDigits=7,
					NumberDecimalSeparator=".",
				};
			}
		}
		public virtual string Query(){
			return "";
		}
	}
}
