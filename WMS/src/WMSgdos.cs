/*
 * Server preset with its address fixed by the parameterless constructor.
 */
namespace WMS
{
    internal class WMSgdos: WMSServer
    {
        internal WMSgdos() : base("http://wms.gdos.gov.pl/geoserver/wms") { }
    }
}
