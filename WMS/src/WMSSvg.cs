/*
 * SVG image format; the extension "svg+xml" yields image/svg+xml.
 */
namespace WMS
{
    public class WMSSvg:WMSImage
    {

        public WMSSvg() : base() { }
        public WMSSvg(int w, int h) : base(w, h) { }

        public override string Extension()
        {
            return "svg+xml";
        }
    }
}
