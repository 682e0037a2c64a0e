using DotSpatial.Projections;
using System;

namespace WMS
{
  public class WMSEPSG_fixed : WMSEPSG
    {
        string _epsg; 
        public WMSEPSG_fixed(WMSVersion v, string epsg):base(v)
        {
            if (epsg.StartsWith(this.Tag(), StringComparison.InvariantCultureIgnoreCase))
                epsg = epsg.Substring(this.Tag().Length);
            _epsg = epsg;
        }
        public WMSEPSG_fixed(WMSVersion v, ProjectionInfo epsg) : base(v)
        {
            string code = epsg.AuthorityCode.ToString();
            _epsg = code;
        }

        public override string EPSG()
        {
            return _epsg;
        }
    }
}
