/*
 * Loads a saved capabilities file as a response, and returns null when the file is absent.
 */
using System.IO;
using GIS.Model;

namespace WFS
{
		internal class WFS_Capabilities_Reader : IGisCapabilitiesReader
		{
				public IGisDataConfig Load(string path)
				{
						// コンフィグファイルが無い場合には　初期エラーとしてnullを返す
						if (!File.Exists(path)) { return null; }
						return new WFS_Capabilities_Response(path); 
				}
		}
}
