/*
 * Extension methods that return the eight tiles around a tile at the same zoom. Rows grow
 * southward, so above is Y-1 and below is Y+1. Nothing is clamped or wrapped at the grid edge, so
 * NextLeft of X 0 gives X -1.
 */
namespace OSM.Leaflet {
	public static class TileNeighbourCalculator{
		public static Tile NextAbove(this Tile tile){
			return new Tile(tile.X,tile.Y-1,tile.Zoom);
		}

		public static Tile NextBelow(this Tile tile){
			return new Tile(tile.X,tile.Y+1,tile.Zoom);
		}

		public static Tile NextRigth(this Tile tile){
			return new Tile(tile.X+1,tile.Y,tile.Zoom);
		}
		public static Tile NextLeft(this Tile tile){
			return new Tile(tile.X-1,tile.Y,tile.Zoom);
		}
		public static Tile NextLeftBottom(this Tile tile)
		{
			return new Tile(tile.X-1,tile.Y+1,tile.Zoom);
			
		}

		public static Tile NextLeftTop(this Tile tile)
		{
			return new Tile(tile.X-1,tile.Y-1,tile.Zoom);
			
		}

		public static Tile NextRightBottom(this Tile tile){
			return new Tile(tile.X+1,tile.Y+1,tile.Zoom);
		}

		public static Tile NextRightTop(this Tile tile){
			return new Tile(tile.X+1,tile.Y-1,tile.Zoom);
		}
	}
}
