/*
 * Base for systems in the CRS: namespace, so Value becomes "CRS:" plus the code.
 */
namespace WMS
{
    public abstract class WMSCRS : WMSCoordinates
    {
        public WMSCRS(WMSVersion v) : base(v) { }

        public override string Tag()
        {
            return "CRS:";
        }
    }
}
