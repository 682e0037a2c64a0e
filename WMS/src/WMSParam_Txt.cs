/*
 * Generic label and value pair, e.g. SERVICE with WMS, or MaxWidth with the text the server
 * reported.
 */
using GIS.Model;

namespace WMS
{
    public class WMSParam_Txt : GisParam
    {
        private string _label;
        private string _value;

        public WMSParam_Txt(string label, string value)
        {
            _label = label;
            _value = value;
        }

        public override string Label()
        {
            return _label;
        }

        public override string Value()
        {
            return _value;
        }
    }
}
