/*
 * Collects tiles; Contains uses Tile's value equality, so a new Tile with the same X, Y and zoom
 * counts as present.
 */
using System.Collections.Generic;

namespace OSM.Leaflet {
	public class Leaflet_Map{

		public List<Tile> Map=new List<Tile>();
		public void Add(Tile tile){
			Map.Add(tile);
		}
		public bool Contains(Tile tile){
			return Map.Contains(tile);
		}

		public void Clear(){
			Map.Clear();
		}
	}
}
