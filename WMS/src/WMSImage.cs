/*
 * Base image format that carries the pixel width and height of a request.
 */
using GIS.Model;

namespace WMS
{
    public abstract class WMSImage : GisParam
    {
        public int W, H;

        public abstract string Extension();

        public WMSImage() { W = 0; H = 0; }

        public WMSImage(int w, int h)
        {
            W = w;
            H = h;
        }

        /// <summary>
        /// Produces a URL fragment, e.g. a 256 by 256 PNG gives
        /// FORMAT=image/png&amp;WIDTH=256&amp;HEIGHT=256.
        /// </summary>
        public override string ToString()
        {
            return Label() + "=image/" + Extension() + "&WIDTH=" + W.ToString() + "&HEIGHT=" + H.ToString();
        }

        public override string Label()
        {
            return "FORMAT";
        }

        public override string Value()
        {
            return Extension();
        }

        /// <summary>
        /// Requires a non-null image with both sides at least 1.
        /// </summary>
        internal static bool IsValid(WMSImage image)
        {
            if (image == null) { return false;}
            if (image.H < 1) { return false; }
            if (image.W < 1) { return false; }
            return true;
        }
    }

}
