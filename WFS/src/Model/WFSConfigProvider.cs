/*
 * Supplies WFS capabilities configurations. The mock repository's GetConfig builds a new
 * WFSConfigProvider and passes it a random .xml path under c:\temp and the shared log by
 * reference. Get downloads the server's GetCapabilities response to that path and wraps the file;
 * Load reads a file already on disk.
 */
using GIS;
using GIS.Model;
using GIS.Utils;
using Library;

namespace WFS.Model
{
  public class MockWFSServersRepository:IServersRepository
  {
    GisImport_Log _log;
		public IGisConfigProvider configProvider 
    { get 
      {
        return new WFSConfigProvider();
      } 
    }
    public GisImport_Log Log
    {
      get => _log;
      set => _log = value;
    }
    string RandomizedFilename 
    { get 
     {
       return UserFile.RandomFileName("c:\\temp",".xml");
     }
    }
    public IGisDataConfig GetConfig(string serverName)
    {
      // Because _log goes by ref, any log the provider assigns is stored back into this
      // repository.
      return configProvider.Get(serverName, RandomizedFilename, ref _log);
    }
  }

  public class WFSConfigProvider : IGisConfigProvider
  {
    public IGisDataConfig Get(string server, string configPath, ref GisImport_Log log)
    {
      new GisClient(server, configPath, ref log).Download(new WFS_Capabilities_Request());
      return new WFS_Capabilities_Response(configPath);
    }

    public IGisDataConfig Load(string path)
    {
      return new WFS_Capabilities_Reader().Load(path);
    }
  }
  }
