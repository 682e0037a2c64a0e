/*
 * PNG image format whose request fragment also asks for transparency.
 */
namespace WMS
{
    public class WMSPng:WMSImage
    {

        public WMSPng() : base() { }
        public WMSPng(int w, int h) : base(w, h) { }

        public override string Extension()
        {
            return "png";
        }

        /// <summary>
        /// Appends "&amp;" and the string of a WMSTransparent(true).
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + "&" + new WMSTransparent(true).ToString();
        }
    }
    }
