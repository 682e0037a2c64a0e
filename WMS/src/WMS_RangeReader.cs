/*
 * Computes the combined extent of chosen layers and returns it in a requested projection.
 */
using DotSpatial.Projections;
using GIS;
using GIS.CRC;
using GIS.Utils;
using Library;
using System;
using System.Collections.Generic;

namespace WMS
{
    public class WMS_RangeReader
    {
        GisImport_Log log;

        public WMS_RangeReader(GisImport_Log log)
        {
            this.log = log;
        }

        /// <summary>
        /// Returns null for an empty name list, or on any exception after logging it. Each named
        /// layer's min and max corners are added to one box; since layer sizes come from geographic
        /// bounds, the box is taken to be in DefaultProjection (EPSG 4326) and is converted only
        /// when the target differs.
        /// </summary>
        public BBox Range(WMSCapabilities model, List<string> layerNames, ProjectionInfo targetProjection)
        {
            if (layerNames.Count == 0) { return null; }

            try
            {
                BBox result = new BBox();

                layerNames.ForEach(n =>
                {
                    BBox size = model.Layers[n].Size();
                    result.Add(size.Min);
                    result.Add(size.Max);
                });

                if (!targetProjection.Equals(model.CRS.DefaultProjection))
                {
                    result = BBoxConverter.Convert(result, model.CRS.DefaultProjection, targetProjection);
                }

                return result;
            }
            catch (Exception e)
            {
                log.Exception(e);
                return null;
            }
        }

        /// <summary>
        /// Uses every layer name in the capabilities.
        /// </summary>
        public BBox Range(WMSCapabilities capabilities, ProjectionInfo crc)
        {
            return Range(capabilities, capabilities.Layers.Names, crc);
        }
    }


}
