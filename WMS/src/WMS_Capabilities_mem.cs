/*
 * Static holder of the capabilities most recently passed to WMS_Grid_View.
 */
namespace WMS
{
    public class WMS_Capabilities_mem
    {
        public static WMSCapabilities _mem;
    }
}
