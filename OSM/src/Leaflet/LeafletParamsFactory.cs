/*
 * Turns a map link into OSM_Params for the configured tile server. It adds a ZoomParam and then a
 * CenterParam, both parsed from the link's zoom/latitude/longitude segment.
 */
using NetTopologySuite.Geometries;
using System;
using System.Linq;
using OSM.MapService;

namespace OSM.Leaflet
{
	public class LeafletParamsFactory:LinkFactory
	{
		protected LeafletParamsFactory(string address):base(address){

		}

		static public OSM_Params Create_From_OSM_Address(string address)
		{
			try{
				LeafletParamsFactory fact=new LeafletParamsFactory(address);
				OSM_Params _params=new OSM_Params(ServicePovider.Tiles);
				_params.Add(fact.ZoomParam());
				_params.Add(fact.getPosition());
				return _params;
			}catch(Exception ){
				// Any parsing failure yields an OSM_Params_Null instead of an exception.
				return new OSM_Params_Null();
			}
		}

		OSM_Param ZoomParam(){

			return parseZoom(GetZoom());
		}

		OSM_Param getPosition(){
			var positions=getZoomAndPosition().Split("/".ToArray());
			// Index 1 holds latitude and index 2 holds longitude; they become Y and X of the
			// center point.
			return parsePosition(positions[1],positions[2]);
		}

		private static OSM_Param parsePosition(string y_str, string x_str)
		{
			double x=parseDouble(x_str);
			double y=parseDouble(y_str);
			return new CenterParam(new Point(x,y));
		}

		private static OSM_Param parseZoom(string zoom_txt)
		{
			short zoomval=0;
			// Zoom must be a number from 0 to 25; otherwise the exception ends in OSM_Params_Null.
			if(!short.TryParse(zoom_txt,out zoomval) || zoomval<0 || zoomval>25)
				throw new ArgumentOutOfRangeException();
			return new ZoomParam(zoomval);
		}
	}
}
