using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GIS.Model;
using GIS.Utils;
using Library;

namespace GIS
{
    // The servers of one service kind and their capabilities. The server list holds one address a line
    // ('#' starts a comment). The cache index (cacheStore) holds "address<TAB>file" lines, the files
    // being capabilities stored in configurationsPath; a server's capabilities are downloaded once and
    // then read from there. An answer that is not valid capabilities is neither kept nor indexed.
    public class GisServers
    {
        readonly string _cacheStore, _configurationsPath;
        readonly IGisConfigProvider _provider;

        public GisServers(string serversCfg, IGisConfigProvider provider, string cacheStore, string configurationsPath)
        {
            _provider = provider;
            _cacheStore = cacheStore;
            _configurationsPath = configurationsPath;
            Names = File.Exists(serversCfg)
                ? File.ReadAllLines(serversCfg).Select(l => l.Trim()).Where(l => l != "" && !l.StartsWith("#")).ToList()
                : new List<string>();
        }

        public List<string> Names { get; }
        public GisImport_Log Log { get; set; }

        public IGisDataConfig GetConfig(string serverName)
        {
            var index = Cache();
            string file;
            if (index.TryGetValue(serverName, out file) && File.Exists(_configurationsPath + file))
                return _provider.Load(_configurationsPath + file);

            file = Path.GetFileName(UserFile.RandomFileName(_configurationsPath, ".xml"));
            var log = Log;
            IGisDataConfig cfg = null;
            try
            {
                cfg = _provider.Get(serverName, _configurationsPath + file, ref log);
            }
            finally
            {
                if (cfg == null || !cfg.IsValid)
                    File.Delete(_configurationsPath + file);
            }
            if (cfg == null || !cfg.IsValid)
                return cfg;
            index[serverName] = file;
            File.WriteAllLines(_cacheStore, index.Select(e => e.Key + "\t" + e.Value));
            return cfg;
        }

        Dictionary<string, string> Cache()
        {
            var index = new Dictionary<string, string>();
            if (File.Exists(_cacheStore))
                foreach (var parts in File.ReadAllLines(_cacheStore).Select(l => l.Split('\t')).Where(p => p.Length == 2))
                    index[parts[0]] = parts[1];
            return index;
        }
    }
}
