/*
 * Assembles a WMS GetMap URL from server, version, coordinate system, image format, bounding box,
 * layers and styles, plus extra parameters added later.
 */
using GIS.Model;
using System;
using System.Collections.Generic;
using System.Net;

namespace WMS
{
    public class WMSRequest
    {
        List<GisParam> _params;

        public WMSRequest(
            WMSServer server,
            WMSVersion ver,
            WMSCoordinates crs,
            WMSImage format,
            WMSBBox size,
            GisLayers layers,
            WMSStyles styles
        )
        {
            // Sets the process-wide ServicePointManager protocol to TLS 1.2, which affects every
            // later connection in the application, not just this request.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            Serwer = server;
            Version = ver;
            Crs = crs;
            Format = format;
            Size = size;

            Layers = layers;
            Styles = styles;

            Service = new WMSService();
        }

        internal WMSImage Format { get; set; }
        internal WMSServer Serwer { get; set; }
        internal WMSBBox Size { get; set; }
        internal WMSStyles Styles { get; set; }
        internal GisLayers Layers { get; set; }
        internal WMSVersion Version { get; set; }
        internal WMSCoordinates Crs { get; set; }
        internal WMSService Service { get; set; }

        /// <summary>
        /// Fixed order: the address, then "?", then the SERVICE and REQUEST pair, then each part's
        /// own ToString joined by "&amp;"; the format part already carries WIDTH and HEIGHT. Extras
        /// follow in the order they were added.
        /// </summary>
        public override string ToString()
        {
            String response =
               Serwer.ToString()
               + "?" + Service.ToString()
               + "&" + Version
               + "&" + Format
               + "&" + Layers
               + "&" + Crs
               + "&" + Size
               + "&" + Styles;

            if (_params == null) return response;

            foreach (var param in _params)
                response += "&" + param;

            return response;
        }

        /// <summary>
        /// The list is created on the first Add, so a request without extras never allocates it.
        /// </summary>
        public void Add(GisParam param)
        {
            if (_params == null)
                _params = new List<GisParam>();
            _params.Add(param);
        }

        /// <summary>
        /// Uri's constructor throws UriFormatException when the assembled string is not a valid
        /// absolute URI.
        /// </summary>
        public Uri URI()
        {
            return new Uri(ToString());
        }
        /// <summary>
        /// Pixel sizes come from the image format, not from the bounding box.
        /// </summary>
        public double Width()
        {
            return Format.W;
        }

        public double Height()
        {
            return Format.H;
        }
    }
}
