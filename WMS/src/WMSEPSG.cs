/*
 * EPSG-based coordinate system; subclasses supply only the numeric code.
 */
namespace WMS
{
    public abstract class WMSEPSG : WMSCoordinates
    {
        public abstract string EPSG();
        public WMSEPSG(WMSVersion v) : base(v) { }
        public override string Tag()
        {
            return "EPSG:";
        }
        protected override string ver()
        {
            return EPSG();
        }

        /// <summary>
        /// int.Parse throws FormatException when EPSG() does not return an integer.
        /// </summary>
        public int Code
        {
            get
            {
                return int.Parse(EPSG());
            }
        }
    }

}
