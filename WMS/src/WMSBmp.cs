/*
 * BMP image format; its extension fills the FORMAT string as image/bmp.
 */
namespace WMS
{
    public class WMSBmp:WMSImage
    {
        public WMSBmp():base() { }
        public WMSBmp(int w, int h) : base(w, h){}
        public override string Extension()
        {
            return "bmp";
        }
    }
}
