/*
 * Base for coordinate systems whose Value is Tag plus code, e.g. "EPSG:" and "4326".
 */
using GIS.Model;

namespace WMS
{
    public abstract class WMSCoordinates : GisParam
    {
        WMSVersion _v;
        public abstract string Tag();
        protected abstract string ver();

        public WMSCoordinates(WMSVersion v)
        {
            _v = v;
        }

        /// <summary>
        /// Version 1.3.0 names the parameter CRS; other versions, and a null version, name it SRS.
        /// </summary>
        public override string Label()
        {
            if (_v is WMS_Ver1_3_0)
                return "CRS";
            else return "SRS";
        }

        public override string Value()
        {
            return Tag() + ver();
        }
    }
}
