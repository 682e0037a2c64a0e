/*
 * Query suffix that requests capabilities, appended directly after a server address.
 */
using GIS.Model;

namespace WMS
{
    public class WMS_Capabilities_Request : IGisRequest
    {
        public override string ToString()
        {
            return "?Service=WMS&Request=GetCapabilities";
        }
    }
}
