using GIS.Model;
using GIS.Utils;
using Library;

namespace WMS.Model
{
    // A group layer of a WMS service.
    public class WMSLayers : GisLayers
    {
        public WMSStyles Styles { get; set; }

        public void SetName(string name) { Name = name; }
        public void SetTitle(string title) { Title = title; }
    }

    // A leaf layer of a WMS service with its geographic box.
    public class WMSLayer : GisLayer
    {
        public WMSLayer(string name, string title) : base(name, title)
        {
        }

        public WMSStyles Styles { get; set; }

        public void SetSize(BBox box) { size = box; }
    }

    // Downloads GetCapabilities into configPath and reads it; the capabilities name the server asked.
    public class WMSConfigProvider : IGisConfigProvider
    {
        public IGisDataConfig Get(string server, string configPath, ref GisImport_Log log)
        {
            var client = new WMS_Client(configPath, server, new WMS_Capabilities_Request(), ref log);
            client.Evaluate();
            if (client.ErrorStatus != null)
                return null;
            var caps = client.Capabilities;
            caps.Server = new WMSServer(server);
            return caps;
        }

        public IGisDataConfig Load(string path)
        {
            return new WMSCapabilitiesReader().Load(path);
        }
    }
}
