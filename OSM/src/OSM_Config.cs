/*
 * Loads the plugin settings once, on the first read of Config, and keeps them for the rest of the
 * process. It takes the first "OSM" section of Configuration\ZW_OSM.ini beside the assembly, or
 * built-in defaults otherwise.
 */
using System.IO;
using Library;

using System.Reflection;

namespace OSM
{
	public class OSM_Config{
		static Config _cfg;
		public static Config Config{
			get
			{
				if(_cfg==null)
					Initialize();
				return _cfg;
			}
		}

		static string ConfigPath
		{
			get
			{
				return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)+"\\Configuration\\"+"ZW_OSM.ini";
			}
		}
		static void Initialize(){
			if(File.Exists(ConfigPath)){
				var reader=new Config_Reader(ConfigPath);
				var cfgs=reader.Get("OSM");
				if(cfgs.Count>0){
					_cfg=cfgs[0];
					return;
				}
			}
			// Reached when the file is missing or has no "OSM" section; later edits to the file
			// are not seen.
			_cfg=new OSM_Defaults();
		}
	}

	internal class OSM_Defaults:Config{
		public OSM_Defaults():base("OSM")
		{
			Add("DefaultMapLink","http://192.168.9.210/#6/52.275/18.402");
			Add("LeafletAdress","http://192.168.9.210/hot");
			Add("TileSize","10");
		}
	}
}
