using System;
using System.Text.RegularExpressions;
using DotSpatial.Projections;

namespace GML.OGC
{
    // A coordinate system under its OGC names: urn:ogc:def:crs:EPSG::n, EPSG:n or
    // http://www.opengis.net/def/crs/EPSG/0/n.
    public class CRS
    {
        static readonly Regex Code = new Regex(@"^\s*(?:urn:ogc:def:crs:EPSG:[\d.]*:|EPSG:|https?://www\.opengis\.net/def/crs/EPSG/[\d.]+/)(\d+)\s*$", RegexOptions.IgnoreCase);

        public readonly ProjectionInfo Projection;

        public CRS(ProjectionInfo projection)
        {
            Projection = projection;
        }

        public string GmlValue => "urn:ogc:def:crs:EPSG::" + Projection.AuthorityCode;

        // Throws on a string of another form or an EPSG code without a definition.
        public static CRS ByGMLCode(string code)
        {
            var m = Code.Match(code);
            if (!m.Success)
                throw new ArgumentException("Unknown CRS: " + code);
            return new CRS(ProjectionInfo.FromEpsgCode(int.Parse(m.Groups[1].Value)));
        }
    }
}
