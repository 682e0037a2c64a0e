using System;
using System.Linq;

namespace WMS
{
    public class WMSImageFactory
    {
        public static WMSImage Create(string format)
        {
            WMSImage responsege = null;

            if (format.Contains("png"))
            {
                responsege = new WMSPng();
            }
            else if (format.Contains("jpeg"))
            {
                responsege = new WMSJpeg();
            }
            else if (format.Contains("tiff"))
            {
                responsege = new WMSTiff();
            }
            else if (format.Contains("bmp"))
            {
                responsege = new WMSBmp();
            }
            else if (format.Contains("gif"))
            {
                responsege = new WMSGif();
            }
            else if (format.Contains("svg"))
            {
                responsege = new WMSSvg();
            }
            return responsege;
        }
    }

}
