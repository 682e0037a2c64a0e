/*
 * Identifies one map tile by column X, row Y and zoom, with value equality; Tile(0,0,0) marks it
 * invalid.
 */
using NetTopologySuite.Geometries;


namespace OSM.Leaflet {
	public class Tile{
		public readonly int X;
		public readonly int Y;
		public readonly int Zoom;

		public Tile(int X,int Y, int Zoom){
			this.X=X;
			this.Y=Y;
			this.Zoom=Zoom;
		}

		public override string ToString()
		{
			return "Tile: "+X.ToString()+" "+Y.ToString()+" "+Zoom.ToString();
		}

		public bool Equals(Tile other){
			if(other==null)
				return false;
			if(X!=other.X)
				return false;
			if(Y!=other.Y)
				return false;
			if(Zoom!=other.Zoom)
				return false;
			return true;
		}

		public override bool Equals(object other){
			if(other==null)
				return false;
			Tile t=other as Tile;
			if(t==null)
				return false;
			return Equals(t);
		}

		public override int GetHashCode()
		{
			// Equal tiles always share a hash, since it is built only from X, Y and Zoom.
			return X*10000000+Y*1000+Zoom;
		}

		public bool IsValid()
		{
			// Matches the Tile(0,0,0) used by NullTileFile and by failed TilePathGenerator.Encode
			// calls; column 0 and row 0 of a zoom level are real tiles.
			if(this.X==0 && this.Y==0 && this.Zoom==0)
				return false;
			return true;
		}
	}
}
