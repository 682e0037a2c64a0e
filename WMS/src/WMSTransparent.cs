/*
 * Boolean TRANSPARENT parameter whose value is uppercase TRUE or FALSE; WMSPng adds it to its
 * format fragment.
 */
using GIS.Model;

namespace WMS
{
    public class WMSTransparent : GisParam
    {
        private bool _isTransparent;

        public WMSTransparent(bool isTransparent)
        {
            _isTransparent = isTransparent;
        }

        public override string Label()
        {
            return "TRANSPARENT";
        }

        public override string Value()
        {
            if (!_isTransparent) return "FALSE";
            return "TRUE";
        }
    }
}
