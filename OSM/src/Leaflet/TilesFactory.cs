/*
 * Converts a longitude/latitude point and a zoom to tile numbers in the Web Mercator tile grid.
 */
using System;

using NetTopologySuite.Geometries;
using ZWMath;

namespace OSM.Leaflet {
	public class TilesFactory{
		public static Tile ByPosition(Point position,int zoom){
			return new Tile(X(position,zoom),Y(position,zoom),zoom);
		}

		static int X(Point position,int zoom){
			// Zooms above 20 give column -1.
			if(zoom>20)
				return -1;
			double mapW=360.0;
			
			return (int)Math.Floor((position.X+180.0)/mapW * segments(zoom));
		}

		static int Y(Point position,int zoom){
			double radian=position.Y*Math.PI/180;
			// At (0,0) and zoom 1 the log term is 0, so the row is 1/2*2 = 1; the cast truncates
			// toward zero.
			return (int)((1.0-Math.Log(Math.Tan(radian)+TrygonomethricCalculator.secf(radian))/Math.PI)/2.0*Math.Pow(2.0,zoom));
		}

		static int segments(int zoom){
			return (int)Math.Pow(2.0,zoom);
		}
	}
}
