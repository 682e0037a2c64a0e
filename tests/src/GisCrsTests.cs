/*
 * Checks the GIS assembly's coordinate-system rules. Projection-list files keep only well-formed
 * lines with a resolvable EPSG code. Three spellings of an EPSG name resolve to one projection and
 * are written back as the URN form. Unknown names throw. A geographic box reprojects to EPSG:2180
 * as the envelope of its corners.
 */
using System;
using System.IO;
using System.Linq;
using DotSpatial.Projections;
using GIS.CRC;
using GML.OGC;
using Xunit;

namespace Tests
{
    // The coordinate-system rules of the GIS assembly: Projections.cfg, OGC CRS names, reprojection.
    public class GisCrsTests
    {
        [Fact]
        public void ReadsNamedProjectionsSkippingBadLines()
        {
            var path = Path.GetTempFileName();
            // Only two lines survive: the comment, blank, separator-less, non-numeric and
            // undefined-code lines are all dropped, and the padded CS92 line shows that name and
            // code are trimmed.
            File.WriteAllLines(path, new[] { "# comment", "WGS 84;EPSG:4326", "", "no separator", "Bad code;EPSG:abc", "Undefined;EPSG:9999", " CS92 ; urn:ogc:def:crs:EPSG::2180" });
            var read = NamedProjections.Read(path);
            // The surviving entries keep their file order.
            Assert.Equal(new[] { "WGS 84", "CS92" }, read.Select(p => p.Key));
            Assert.Equal(new[] { 4326, 2180 }, read.Select(p => p.Value.AuthorityCode));
        }

        [Theory]
        [InlineData("urn:ogc:def:crs:EPSG::2180", 2180)]
        [InlineData("EPSG:2176", 2176)]
        [InlineData("http://www.opengis.net/def/crs/EPSG/0/3857", 3857)]
        public void GmlCrsNamesBothWays(string name, int code)
        {
            var crs = CRS.ByGMLCode(name);
            Assert.Equal(ProjectionInfo.FromEpsgCode(code), crs.Projection);
            // Whatever spelling came in, the GML value is always the URN form, e.g. "EPSG:2176"
            // becomes "urn:ogc:def:crs:EPSG::2176".
            Assert.Equal("urn:ogc:def:crs:EPSG::" + code, crs.GmlValue);
        }

        [Theory]
        [InlineData("CRS:84")]
        [InlineData("EPSG:9999")]
        public void UnknownGmlCrsThrows(string name)
        {
            // Only some exception is required, not a particular type.
            Assert.ThrowsAny<Exception>(() => CRS.ByGMLCode(name));
        }

        // Expected values from PROJ 9.1.1 (cs2cs EPSG:4326 EPSG:2180); ProjNET agrees within 1 cm.
        [Fact]
        public void ReprojectsABoxBetween4326And2180_AsTheEnvelopeOfItsFourCorners()
        {
            // The east edge comes from the corner (21,50), the north edge from (21,52).
            var box = BBoxConverter.Convert(new Library.BBox(19, 50, 21, 52), ProjectionInfo.FromEpsgCode(4326), ProjectionInfo.FromEpsgCode(2180));
            // Tolerances are 0.01 m. Longitude 19 lies on the central meridian of EPSG:2180, so
            // the west edge is exactly the false easting 500000.
            Assert.Equal(500000.0, box.Min.X, 0.01);
            Assert.Equal(236968.4486, box.Min.Y, 0.01);
            Assert.Equal(643286.1079, box.Max.X, 0.01);
            Assert.Equal(461197.2429, box.Max.Y, 0.01);
        }
    }
}
