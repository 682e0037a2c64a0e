/*
 * Server preset whose address is fixed by its parameterless constructor.
 */
namespace WMS
{
    public class WMSGeoportal : WMSServer
    {
        public WMSGeoportal() : base("http://mapy.geoportal.gov.pl/wss/service/img/guest/SOZO/MapServer/WMSServer") { }
    }
}
