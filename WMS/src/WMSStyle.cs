/*
 * Wraps a style name; ToString returns an empty string whatever name was given.
 */
using GIS.Model;

namespace WMS
{
    public class WMSStyle
    {
        private string _style;

        public WMSStyle(string style)
        {
            _style = style;
        }

        public override string ToString()
        {
            return "";
        }
    }
}
