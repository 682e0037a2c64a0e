/*
 * Converts tile numbers back to longitude/latitude corners, center and size in degrees, as
 * extension methods on Tile that invert TilesFactory.
 */
using System;
using NetTopologySuite.Geometries;

namespace OSM.Leaflet {
	public static class TilePositionReader{

		public static Point UpperLeft(this Tile tile){
			return new Point(Longitude(tile),Latitude(tile));
		}

		//https://wiki.openstreetmap.org/wiki/Slippy_map_tilenames
		static double Longitude(this Tile tile){
			// Tile (1,1,1) starts at longitude 1/2*360-180 = 0.
			return (double)tile.X / (1 << tile.Zoom) * 360.0 - 180;
		}

		static double Latitude(this Tile tile){
			return Latitude(tile.X, tile.Y, tile.Zoom);
		}

		static double Latitude(int X, int Y, int zoom){
			var n = Math.PI - ((2.0 * Math.PI * Y) / Math.Pow(2.0, zoom));
			// Inverse Mercator, atan(sinh n): row 1 at zoom 1 gives n=0 and latitude 0, and row 0
			// gives about 85.05.
			return 180.0 / Math.PI * Math.Atan(0.5 * (Math.Exp(n) - Math.Exp(-n)));
		}

		public static Point BottomLeft(this Tile tile){
			return new Point(Longitude(tile), Latitude(tile.X,tile.Y+1, tile.Zoom));
		}

		public static Point BottomRight(this Tile tile){
			// The upper-left corner of the diagonal neighbour; for (0,0,1) that is (0,0).
			return UpperLeft(new Tile(tile.X+1,tile.Y+1,tile.Zoom));
		}

		public static Point Center(this Tile tile){
			var BotRight=BottomRight(tile);
			var TopLeft=UpperLeft(tile);
			// A plain midpoint in degrees; for (0,0,1) it is about (-90,42.53).
			double x=BotRight.X+(TopLeft.X-BotRight.X)*.5;
			double y=BotRight.Y+(TopLeft.Y-BotRight.Y)*.5;
			
			return new Point(x,y);
		}

		public static double WidthInDegrees(this Tile tile){
			return 360/(Math.Pow(2,tile.Zoom));
		}

		public static double HeightInDegrees(this Tile tile)
		{
			// Width is fixed per zoom (180 at zoom 1), but height shrinks away from the equator,
			// so it is taken from the corners.
			var TopLeft=UpperLeft(tile);
			var BottomLeft=tile.BottomLeft();
			return TopLeft.Y-BottomLeft.Y;
		}
	}
}
