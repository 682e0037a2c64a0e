/*
 * Finds how many 256-pixel tiles cover a view of a given pixel size around a center tile, and
 * which tile sits at its top left.
 */
using System;

namespace OSM.Leaflet {
	public class TilesCalculator{
		Tile center;
		int width;
		int height;
		int size = 256;
		public TilesCalculator(Tile center, int width, int height){
			this.center=center;
			this.width=width;
			this.height=height;
		}
		public int Rows
		{
			get
			{
				return recalc(height);
			}
		}
		public int Columns
		{
			get
			{
				return recalc(width);
			}
		}

		int recalc(int x){
			// Always odd, so the center tile stays in the middle: 800 pixels gives
			// 1+floor(1.0625)=2, hence 5; 256 gives 3; 100 gives 1.
			int rows = 1+(int)(Math.Floor(((x*.5)-(size*.5))/size));
			return 2*rows+1;
		}

		public Tile TopLeft
		{
			get
			{
				return new Tile(center.X-(Columns-1)/2,
					center.Y-(Rows-1)/2,center.Zoom);
			}
		}

		public static Tile ZoomedInUpperLeft(Tile tile){
			double tilesPerSide=Math.Pow(2 , tile.Zoom);
			double tilesPerSideZoomedIn=Math.Pow(2 , tile.Zoom+1);
			// The factor is 2, so (3,5,4) maps to its top-left child (6,10,5).
			int newPositionX = tile.X*((int)(tilesPerSideZoomedIn/tilesPerSide));
			int newPositionY = tile.Y*((int)(tilesPerSideZoomedIn/tilesPerSide));

			return new Tile(newPositionX,newPositionY,tile.Zoom+1);
		}
	}
}
