/*
 * Event data carrying a tile; ToString gives the tile's text instead of the empty message.
 */
using OSM;

namespace OSM.Leaflet {
	public class Tile_EventArgs:OSM_EventArgs{
		public readonly Tile tile;

		public override string ToString()
		{
			return tile.ToString();
		}
		public Tile_EventArgs(Tile tile):base(""){
			this.tile=tile;
		}
	}
}
