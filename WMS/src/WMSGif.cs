/*
 * GIF image format; its extension fills the FORMAT string as image/gif.
 */
namespace WMS
{
    public class WMSGif:WMSImage
    {

        public WMSGif() : base() { }
        public WMSGif(int w, int h) : base(w, h) { }

        public override string Extension()
        {
            return "gif";
        }
    }
}
