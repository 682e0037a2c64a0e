/*
 * Maps a MIME type from capabilities to an image class by substring test in the order png, jpeg,
 * tiff, bmp, gif, svg; the first hit wins and the size stays 0 by 0.
 */
using System;
using System.Linq;

namespace WMS
{
    public class WMSImageFactory
    {
        public static WMSImage Create(string format)
        {
            WMSImage image = null;

            if (format.Contains("png"))
            {
                image = new WMSPng();
            }
            else if (format.Contains("jpeg"))
            {
                image = new WMSJpeg();
            }
            else if (format.Contains("tiff"))
            {
                image = new WMSTiff();
            }
            else if (format.Contains("bmp"))
            {
                image = new WMSBmp();
            }
            else if (format.Contains("gif"))
            {
                image = new WMSGif();
            }
            else if (format.Contains("svg"))
            {
                image = new WMSSvg();
            }
            // No match, e.g. "image/jpg", returns null, which the reader skips.
            return image;
        }
    }

}
