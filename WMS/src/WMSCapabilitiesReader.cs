/*
 * Fills a WMSCapabilities from a GetCapabilities XML document read with a forward-only XmlReader.
 * The root element supplies the version first, which matters because coordinate objects built
 * later receive Capabilities.Version and choose CRS or SRS from it. Service, GetMap and Layer
 * elements are each consumed whole as an XElement through XNode.ReadFrom and handed to the encode
 * methods, which write into the shared Capabilities field. CRS codes from every layer go into one
 * capabilities-wide list, while names, titles, styles and bounding boxes are built into a layer
 * tree.
 */
using GIS.Model;
using Library;
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;

namespace WMS
{
    public class WMSCapabilitiesReader : IGisCapabilitiesReader
    {
        /// <summary>
        /// Replaced at the start of each Load, so a reader instance holds only the most recent
        /// result.
        /// </summary>
        public WMSCapabilities Capabilities;

        public WMSCapabilitiesReader()
        {

        }

        public IGisDataConfig Load(string path)
        {
            Capabilities = new WMSCapabilities();

            using (XmlReader reader = XmlReader.Create(path))
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (reader.Name == "WMS_Capabilities" || reader.Name == "WMT_MS_Capabilities")
                        {
                            // Both root names are accepted so that 1.3.0 and 1.1.x documents are
                            // recognised; an unknown version attribute leaves Version null.
                            encodeVersion(reader.GetAttribute("version"));
                            continue;
                        }

                        if (reader.Name == "Service")
                        {
                            if (encodeService(reader)) continue;
                        }
                        else if (reader.Name == "GetMap")
                        {
                            if (encodeMap(reader)) continue;
                        }
                        else if (reader.Name == "Layer")
                        {
                            // ReadFrom consumes the whole Layer subtree, so nested Layer elements
                            // reach encodeLayer's recursion rather than this loop.
                            XElement el = XNode.ReadFrom(reader) as XElement;

                            if (el != null && el.Name.LocalName == "Layer")
                            {
                                // A later top-level Layer replaces what is stored here; the
                                // returned node is cast to GisLayers.
                                Capabilities.Layers = encodeLayer(el) as GisLayers;
                            }
                            continue;
                        }
                    }
                }
                reader.Close();
            }
            return Capabilities;
        }

        /// <summary>
        /// Collects the Format children of GetMap; strings the factory does not recognise give null
        /// and are skipped. Returns false only when ReadFrom yields no element.
        /// </summary>
        private bool encodeMap(XmlReader reader)
        {
            XElement element = XNode.ReadFrom(reader) as XElement;

            if (element == null) return false;

            foreach (XElement xlayer in element.Elements())
            {
                string val = xlayer.Name.LocalName;

                if (val == "Format")
                {
                    var img = WMSImageFactory.Create(xlayer.Value);

                    if (img != null)
                        Capabilities.ImagesFormats.Add(img);
                }
            }

            return true;
        }

        /// <summary>
        /// MaxWidth and MaxHeight become text parameters labelled with the element name, e.g.
        /// MaxWidth 4096 gives WMSParam_Txt("MaxWidth", "4096"); when either is absent, Width or
        /// Height stays null and IsValid is false.
        /// </summary>
        private bool encodeService(XmlReader reader)
        {
            XElement element = XNode.ReadFrom(reader) as XElement;

            if (element == null) return false;

            foreach (XElement xlayer in element.Elements())
            {
                string val = xlayer.Name.LocalName;

                if (val == "MaxWidth")
                {
                    Capabilities.Width = new WMSParam_Txt(val, xlayer.Value);
                }
                if (val == "MaxHeight")
                {
                    Capabilities.Height = new WMSParam_Txt(val, xlayer.Value);
                }
                if (val == "Title")
                {
                    Capabilities.Title = xlayer.Value;
                    continue;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds one node of the layer tree: an element with child Layer elements becomes a
        /// WMSLayers group holding their recursive results, otherwise a WMSLayer leaf. Name, Title
        /// and Style names are read for both; only the leaf receives the EX_GeographicBoundingBox
        /// as its size.
        /// </summary>
        private IGisLayer encodeLayer(XElement el)
        {
            try
            {
                var layers = new WMS.Model.WMSLayers();

                string name = "";
                string title = "";
                WMSStyles styles = new WMSStyles();
                BBox bBox = new BBox();
                WMSCRSs crss = new WMSCRSs();


                foreach (XElement xlayer in el.Elements())
                {
                    string val = xlayer.Name.LocalName;

                    //rekurencja
                    if (val == "Layer")
                    {
                        layers.Add(encodeLayer(xlayer));
                        continue;
                    }
                    if (val == "Name")
                    {
                        name = xlayer.Value;
                        continue;
                    }
                    if (val == "Title")
                    {
                        title = xlayer.Value;
                        continue;
                    }
                    if (val == "Style")
                    {
                        foreach (XElement xStyle in xlayer.Elements())
                        {
                            if (xStyle.Name.LocalName == "Name")
                            {
                                styles.Add(new WMSStyle(xStyle.Value));
                            }
                        }
                        continue;
                    }
                    if (val == "EX_GeographicBoundingBox")
                    {
                        bBox = encodeBBox(xlayer);
                        continue;
                    }
                    if (val == "CRS")
                    {
                        // CRS entries go to the capabilities-wide list and are not attached to
                        // this layer.
                        encodeCRS(xlayer);
                        continue;
                    }
                }


                if (layers.Count > 0)
                {
                    // An empty name or title is not passed to SetName or SetTitle.
                    if (!String.IsNullOrEmpty(name))
                        layers.SetName(name);
                    if (!String.IsNullOrEmpty(title))
                        layers.SetTitle(title);

                    layers.Styles = styles;

                    // With no Style element one empty style is added, so this layer still has an
                    // entry in the style list.
                    if (layers.Styles.Count == 0)
                    {
                        layers.Styles.Add("");
                    }

                    return layers;
                }
                else
                {
                    // For a leaf without EX_GeographicBoundingBox, bBox stays the default BBox
                    // created above.
                    var layer = new WMS.Model.WMSLayer(name, title);
                    layer.SetSize(bBox);
                    layer.Styles = styles;
                    if (layer.Styles.Count == 0)
                    {
                        layer.Styles.Add("");
                    }

                    return layer;
                }
            }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Adds a CRS once, comparing case-insensitively with names already present. Known codes
        /// map to their own classes: "epsg:2180" equals PUWG1992's Value "EPSG:2180" and adds that
        /// object, "CRS:84" adds CRS84, and anything else, e.g. "EPSG:3857", becomes a
        /// WMSEPSG_fixed holding "3857".
        /// </summary>
        private void encodeCRS(XElement elem)
        {
            string crs = elem.Value;
            if (Capabilities.CRS.Names.Exists(n => n.Equals(crs, StringComparison.InvariantCultureIgnoreCase))) return;
            //wersje crs
            WMSCoordinates wgs84 = new WGS84(Capabilities.Version);
            WMSCoordinates puwg = new PUWG1992(Capabilities.Version);
            WMSCoordinates crs84 = new CRS84(Capabilities.Version);

            if (crs.Equals(wgs84.Value(), StringComparison.InvariantCultureIgnoreCase))
            {
                Capabilities.CRS.Add(wgs84);
                return;
            }
            if (crs.Equals(puwg.Value(), StringComparison.InvariantCultureIgnoreCase))
            {
                Capabilities.CRS.Add(puwg);
                return;
            }
            if (crs.Equals(crs84.Value(), StringComparison.InvariantCultureIgnoreCase))
            {
                Capabilities.CRS.Add(crs84);
                return;
            }

            Capabilities.CRS.Add(new WMSEPSG_fixed(Capabilities.Version, crs));
        }

        /// <summary>
        /// Reads the four geographic bounds with a "." decimal separator, longitudes into X and
        /// latitudes into Y, e.g. westBoundLongitude 14.1 sets MinX to 14.1. A value that fails to
        /// parse is printed through WMSPrinter, and the box is returned with the bounds set so far;
        /// the rest stay 0.
        /// </summary>
        private BBox encodeBBox(XElement xlayer)
        {
            BBox bbox = new BBox(0, 0, 0, 0);

            try
            {
                NumberFormatInfo formatter = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
                formatter.NumberDecimalSeparator = ".";

                foreach (XElement xbnd in xlayer.Elements())
                {
                    if (xbnd.Name.LocalName == "westBoundLongitude")
                        bbox.SetMinX(Convert.ToDouble(xbnd.Value, formatter));

                    else if (xbnd.Name.LocalName == "eastBoundLongitude")
                        bbox.SetMaxX(Convert.ToDouble(xbnd.Value, formatter));

                    else if (xbnd.Name.LocalName == "southBoundLatitude")
                        bbox.SetMinY(Convert.ToDouble(xbnd.Value, formatter));

                    else if (xbnd.Name.LocalName == "northBoundLatitude")
                        bbox.SetMaxY(Convert.ToDouble(xbnd.Value, formatter));
                }
            }
            catch (System.SystemException e)
            {
                WMSPrinter.Print("\n");
                WMSPrinter.Print(e.ToString());
            }
            return bbox;
        }

        /// <summary>
        /// Only 1.1.0, 1.1.1 and 1.3.0 are mapped; any other string leaves Version unchanged.
        /// </summary>
        private void encodeVersion(string val)
        {
            if (val == "1.1.0")
            {
                Capabilities.Version = new WMS_Ver1_1_0();
                return;
            }
            if (val == "1.1.1")
            {
                Capabilities.Version = new WMS_Ver1_1_1();
                return;
            }
            if (val == "1.3.0")
            {
                Capabilities.Version = new WMS_Ver1_3_0();
                return;
            }
        }
    }
}
