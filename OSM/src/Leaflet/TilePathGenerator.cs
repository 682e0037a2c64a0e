/*
 * Converts a tile to its relative cache path and back again.
 */
using System.Linq;

namespace OSM.Leaflet {
	public class TilePathGenerator{
		
		public static string Get(Tile tile){
			// X 3, Y 5, zoom 4 gives "//4//4_3_5.png".
			return "//"+tile.Zoom+"//"+tile.Zoom+"_"+tile.X+"_"+tile.Y+".png";
		}
		
		public static Tile Encode(string path)
		{
			var explode1=path.Split('/');
			if(explode1.Length<1)
				return new Tile(0,0,0);
			
			// Only the last '/' part is read, as zoom_x_y.png; any unreadable piece returns
			// Tile(0,0,0).
			var explode2=explode1.Last().Replace(".png","").Split('_');
			if(explode2.Length<3)
				return new Tile(0,0,0);
			int zoom,x,y;
			if(!int.TryParse(explode2[0], out zoom))
				return new Tile(0,0,0);
			if(!int.TryParse(explode2[1], out x))
				return new Tile(0,0,0);
			if(!int.TryParse(explode2[2], out y))
				return new Tile(0,0,0);
			
			return new Tile(x,y,zoom);
		}
	}
}
