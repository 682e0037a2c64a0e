/*
 * Pairs a tile with its cache file path; NullTileFile has an empty path.
 */
using System.IO;

namespace OSM.Leaflet {
	public class TileFile{
		public Tile Tile;
		public string Path;
		public TileFile(Tile tile, string path){
			Tile=tile;
			Path=path;
		}

		public string PathToInsert(){
			// Turns each "//" written by TilesRepo.mapPath into a single backslash.
			return Path.Replace("//","\\");
		}
	}
	public class NullTileFile:TileFile{
		public NullTileFile():base(new Tile(0,0,0),""){

		}
	}
}
