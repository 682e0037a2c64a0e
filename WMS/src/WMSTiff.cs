/*
 * TIFF image format; its extension fills the FORMAT string as image/tiff.
 */
namespace WMS
{
    public class WMSTiff : WMSImage
    {

        public WMSTiff() : base() { }
        public WMSTiff(int w, int h) : base(w, h) { }

        public override string Extension()
        {
            return "tiff";
        }
    }
}
