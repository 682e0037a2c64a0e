/*
 * Server list that passes its paths to GisServers together with a WMSConfigProvider.
 */
using GIS;
using GIS.Model;
using System.Windows.Forms;
using System.Xml.Serialization;
namespace WMS
{
    public class WMSServers:GisServers
    {
        public WMSServers(string path, string cacheStore, string configurationsPath) : base(path, new WMS.Model.WMSConfigProvider(), cacheStore, configurationsPath)
        {          
            
        }

       

    }
}
