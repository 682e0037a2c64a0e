using System.IO;
using GIS.Utils;
using Library;

namespace WMS
{
    // One map asked of a WMS server: its GetMap answer goes to a new file in the maps folder.
    public class WMS_Map
    {
        readonly WMSRequest _request;

        public WMS_Map(WMSRequest request, string mapsPath)
        {
            _request = request;
            // With the system's separators: the image readers (GDI+) take no other.
            RasterPath = UserFile.RandomFileName(mapsPath.Replace('\\', Path.DirectorySeparatorChar), "." + request.Format.Extension());
        }

        public string RasterPath { get; }

        // False when the download failed (the log tells why).
        public bool Download(ref GisImport_Log log)
        {
            var client = new GisClient(_request.Serwer.ToString(), RasterPath, ref log);
            client.Download(_request.ToString());
            return client.ErrorStatus == null;
        }
    }
}
