/*
 * Holds what a GetCapabilities response yielded: size limits, version, layer tree, coordinate
 * systems, image formats and server, filled in by WMSCapabilitiesReader.
 */
using GIS.Model;
using System;

namespace WMS
{
    public class WMSCapabilities:IGisDataConfig
    {
        public GisParam Width { get; set; }

        public GisParam Height { get; set; }
        public WMSVersion Version { get; set; }
        public GisLayers Layers { get; set; }
        public WMSCRSs CRS { get; set; }
        public WMSImages ImagesFormats { get; set; }
        public WMSServer Server { get; set; }
        public string Title { get; set; }

        /// <summary>
        /// Title is not checked. After construction CRS, ImagesFormats and Layers are already set,
        /// so Width, Height, Version and Server decide the result unless a setter stores null.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (Width == null) { return false; }
                if (Height == null) { return false; }
                if (Version == null) { return false; }
                if (Layers == null) { return false; }
                if (CRS == null) { return false; }
                if (ImagesFormats == null) { return false; }
                if (Server == null) { return false; }
                return true;
            }
        } 

        /// <summary>
        /// Collections start empty so the reader can add to them directly while parsing.
        /// </summary>
        public WMSCapabilities()
        {
            CRS = new WMSCRSs();
            ImagesFormats = new WMSImages();
            Layers = newGisLayers();
        }

        /// <summary>
        /// Pipe-separated summary; it dereferences Server, Layers, CRS, Version, ImagesFormats,
        /// Width and Height, so each must be non-null.
        /// </summary>
        public override string ToString()
        {
            return Server.ToString() +
                "|" + Layers.Value() +
                    "|" + CRS.ToString() +
                    "|" + Version.ToString() +
                        "|" + ImagesFormats.ToString() +
                        "|" + Width.ToString() + "x" + Height.ToString();
        }

        private WMSStyles Styles(GisLayers layers)
        {
            return new WMSStyles();
        }

        public GisLayers newGisLayers()
        {
            return new Model.WMSLayers();
        }
    }
}
