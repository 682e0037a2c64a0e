/*
 * EPSG coordinate system whose code is given at run time.
 */
using DotSpatial.Projections;
using System;

namespace WMS
{
  public class WMSEPSG_fixed : WMSEPSG
    {
        string _epsg; 
        public WMSEPSG_fixed(WMSVersion v, string epsg):base(v)
        {
            // Strips a leading "EPSG:" prefix case-insensitively, e.g. "epsg:3857" stores "3857";
            // any other text is kept whole.
            if (epsg.StartsWith(this.Tag(), StringComparison.InvariantCultureIgnoreCase))
                epsg = epsg.Substring(this.Tag().Length);
            _epsg = epsg;
        }
        public WMSEPSG_fixed(WMSVersion v, ProjectionInfo epsg) : base(v)
        {
            _epsg = epsg.AuthorityCode.ToString();
        }

        public override string EPSG()
        {
            return _epsg;
        }
    }
}
