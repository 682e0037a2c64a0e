/*
 * JPEG image format; its extension fills the FORMAT string as image/jpeg.
 */
namespace WMS
{
    public class WMSJpeg : WMSImage
    {
        public WMSJpeg() : base() { }
        public WMSJpeg(int w, int h) : base(w, h) { }

        public override string Extension()
        {
            return "jpeg";
        }
    }
}
