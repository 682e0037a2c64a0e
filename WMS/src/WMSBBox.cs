/*
 * Renders a bounding box as the BBOX parameter value, with "." decimals whatever the current
 * culture.
 */
using GIS.Model;
using Library;
using System.Globalization;

namespace WMS
{
    public class WMSBBox : GisParam
    {
        private BBox bBox;

        private WMSVersion _ver;

        public WMSBBox(BBox bBox, WMSVersion ver)
        {
            this.bBox = bBox;
            _ver = ver;
        }

        public override string Label()
        {
            return "BBOX";
        }

        public override string Value()
        {
            var formatter = new NumberFormatInfo();
            formatter.NumberDecimalSeparator = ".";
            // Version 1.3.0 puts Y before X: with Min (X 14, Y 49) and Max (X 24, Y 55) it gives
            // "49,14,55,24", while other versions give "14,49,24,55".
            if (_ver is WMS_Ver1_3_0)
                return bBox.Min.Y.ToString(formatter) + "," +
                    bBox.Min.X.ToString(formatter) + "," +
                        bBox.Max.Y.ToString(formatter) + "," +
                            bBox.Max.X.ToString(formatter);
            else
                return bBox.Min.X.ToString(formatter) + "," +
                    bBox.Min.Y.ToString(formatter) + "," +
                        bBox.Max.X.ToString(formatter) + "," +
                            bBox.Max.Y.ToString(formatter);
        }

    }

}
