/*
 * Holds the SERVICE WMS and REQUEST GetMap parameters; ToString joins their string forms with "&"
 * for WMSRequest.
 */
using GIS.Model;

namespace WMS
{
    internal class WMSService
    {
        WMSParam_Txt _service;
        WMSParam_Txt _request;

        internal WMSService()
        {
            _service = new WMSParam_Txt("SERVICE", "WMS");
            _request = new WMSParam_Txt("REQUEST", "GetMap");
        }

        public override string ToString()
        {
            return _service + "&" + _request;
        }
    }
}
