/*
 * Ordered collection of coordinate systems taken from capabilities, looked up by position or by
 * Value string and turned into DotSpatial projections. The reader checks for duplicates before
 * adding; Add itself accepts them.
 */
using DotSpatial.Projections;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WMS
{
    public class WMSCRSs
    {
        List<WMSCoordinates> _CRSs;

        public WMSCRSs()
        {
            _CRSs = new List<WMSCoordinates>();
        }

        public WMSCRSs(WMSCoordinates crs)
        {
            _CRSs = new List<WMSCoordinates>();
            _CRSs.Add(crs);
        }

        public int Count
        {
            get
            {
                return this._CRSs.Count;
            }
        }

        public WMSCoordinates this[int key]
        {
            get { return _CRSs[key]; }
            set { _CRSs[key] = value; }
        }

        /// <summary>
        /// Case-insensitive match on Value, e.g. "epsg:4326" finds the WGS84 entry; the first match
        /// wins and a missing key throws KeyNotFoundException.
        /// </summary>
        public WMSCoordinates this[string key]
        {
            get
            {
                foreach (var crs in _CRSs)
                {
                    if (crs.Value().Equals(key, StringComparison.InvariantCultureIgnoreCase))
                        return crs;
                }
                throw new KeyNotFoundException();
            }
        }

        public void Add(WMSCoordinates crs)
        {
            _CRSs.Add(crs);
        }

        public List<string> Names
        {
            get
            {
                List<string> strings = new List<string>();

                for (int i = 0; i < _CRSs.Count; i++)
                {
                    strings.Add(_CRSs[i].Value());
                }

                return strings;
            }
        }

        /// <summary>
        /// Only entries that are WMSEPSG with a numeric code become projections, so a CRS84 entry
        /// or a non-numeric fixed code is left out.
        /// </summary>
        public List<ProjectionInfo> Projections
        {
            get
            {
                List<ProjectionInfo> result = new List<ProjectionInfo>();

                _CRSs.ForEach(n =>
                {
                    WMSEPSG epsg = n as WMSEPSG;
                    int code;

                    if (epsg != null && int.TryParse(epsg.EPSG(), out code))
                        result.Add(ProjectionInfo.FromEpsgCode(code));

                });

                return result;
            }
        }

        /// <summary>
        /// Always EPSG 4326, whatever the list holds; range code treats layer bounding boxes as
        /// being in this system.
        /// </summary>
        public ProjectionInfo DefaultProjection
        {
            get
            {
                return ProjectionInfo.FromEpsgCode(4326);
            }
        }

        /// <summary>
        /// Comma-joined Values, e.g. "EPSG:4326,EPSG:2180".
        /// </summary>
        public override string ToString()
        {
            return String.Join(",", Names);
        }
    }
}
