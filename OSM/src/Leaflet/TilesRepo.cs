/*
 * Gives a local image file for a tile and downloads it on a cache miss. The path is BasePath plus
 * the relative path from TilePathGenerator, with "//" as separator. A download fetches the URL
 * that LeafletRequest builds from the tile's center.
 */
using System.Net;
using System.IO;
using Library;
using System;
using System.Net.Security;

namespace OSM.Leaflet {
	public class TilesRepo{
		string BasePath;
		string _serverAddress;
		string Layer = "";

		public TilesRepo(string path,string serverAddress){
			BasePath=path;
			_serverAddress=serverAddress;
		}

		public string mapPath(Tile tile)
		{
			string p=BasePath+Layer+TilePathGenerator.Get(tile);
			p=p.Replace("\\","//");
			if(!UserFile.EnsurePathExist(p))
			{
				// Exceptions thrown here pass out of Get uncaught.
				throw new Exception(p+" cannot be located");
			}
			return p;
		}

		public TileFile Get(Tile tile)
		{
			string path=mapPath(tile);
			if(File.Exists(path))
				return new TileFile(tile,path);
			if(Download(tile))
				return new TileFile(tile,path);
			
			// A failed download gives a NullTileFile with an empty path.
			return new NullTileFile();
		}
		bool Download(Tile tile){
			try{
				ServicePointManager.Expect100Continue = true;
				// These ServicePointManager settings are process-wide and apply to later
				// connections too.
				ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
				
				using(WebClient client = new WebClient ()){
					client.Headers.Add ("user-agent", "ZW_OSM;");
					// The center lies inside the tile's corners, so it maps back to the same tile.
					var request=new LeafletRequest(_serverAddress,TilePositionReader.Center(tile),tile.Zoom);
					client.DownloadFile(request.Query(),mapPath(tile));
				}
				return true;
			}catch(Exception exc){
				Console.Write(exc.Message);
			}
			return false;
		}
	}
}
