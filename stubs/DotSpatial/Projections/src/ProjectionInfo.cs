// Stand-in for DotSpatial.Projections: a coordinate system known by its EPSG code, whose
// definition is a WKT string below, or given as WKT (a .prj file's); ProjNET parses it and does
// every transformation.
using System;
using System.Collections.Generic;
using ProjNet.CoordinateSystems;

namespace DotSpatial.Projections
{
    public class ProjectionInfo
    {
        const string WGS84 = "GEOGCS[\"WGS 84\",DATUM[\"WGS_1984\",SPHEROID[\"WGS 84\",6378137,298.257223563,AUTHORITY[\"EPSG\",\"7030\"]],AUTHORITY[\"EPSG\",\"6326\"]],PRIMEM[\"Greenwich\",0],UNIT[\"degree\",0.0174532925199433],AUTHORITY[\"EPSG\",\"4326\"]]";
        // ETRF2000-PL: GRS 1980, no shift against WGS 84 at this accuracy.
        const string ETRF2000PL = "GEOGCS[\"ETRF2000-PL\",DATUM[\"ETRF2000_Poland\",SPHEROID[\"GRS 1980\",6378137,298.257222101,AUTHORITY[\"EPSG\",\"7019\"]],TOWGS84[0,0,0,0,0,0,0],AUTHORITY[\"EPSG\",\"1305\"]],PRIMEM[\"Greenwich\",0],UNIT[\"degree\",0.0174532925199433],AUTHORITY[\"EPSG\",\"9702\"]]";

        static string TM(string name, string geogcs, double lon0, double k, double fe, double fn, int code)
        {
            return FormattableString.Invariant($"PROJCS[\"{name}\",{geogcs},PROJECTION[\"Transverse_Mercator\"],PARAMETER[\"latitude_of_origin\",0],PARAMETER[\"central_meridian\",{lon0}],PARAMETER[\"scale_factor\",{k}],PARAMETER[\"false_easting\",{fe}],PARAMETER[\"false_northing\",{fn}],UNIT[\"metre\",1],AUTHORITY[\"EPSG\",\"{code}\"]]");
        }

        // EPSG code -> definition (parameters as the EPSG registry gives them).
        static readonly Dictionary<int, string> Definitions = new Dictionary<int, string>
        {
            { 4326, WGS84 },
            { 3857, "PROJCS[\"WGS 84 / Pseudo-Mercator\"," + WGS84 + ",PROJECTION[\"Popular_Visualisation_Pseudo_Mercator\"],PARAMETER[\"latitude_of_origin\",0],PARAMETER[\"central_meridian\",0],PARAMETER[\"false_easting\",0],PARAMETER[\"false_northing\",0],UNIT[\"metre\",1],AUTHORITY[\"EPSG\",\"3857\"]]" },
            { 2180, TM("ETRF2000-PL / CS92", ETRF2000PL, 19, 0.9993, 500000, -5300000, 2180) },
            { 2176, TM("ETRF2000-PL / CS2000/15", ETRF2000PL, 15, 0.999923, 5500000, 0, 2176) },
            { 2177, TM("ETRF2000-PL / CS2000/18", ETRF2000PL, 18, 0.999923, 6500000, 0, 2177) },
            { 2178, TM("ETRF2000-PL / CS2000/21", ETRF2000PL, 21, 0.999923, 7500000, 0, 2178) },
            { 2179, TM("ETRF2000-PL / CS2000/24", ETRF2000PL, 24, 0.999923, 8500000, 0, 2179) },
        };

        internal readonly CoordinateSystem System;

        ProjectionInfo(CoordinateSystem cs)
        {
            System = cs;
        }

        // A fresh instance for a known code; an unknown code throws.
        public static ProjectionInfo FromEpsgCode(int code)
        {
            string wkt;
            if (!Definitions.TryGetValue(code, out wkt))
                throw new ArgumentOutOfRangeException(nameof(code), code, "EPSG code not defined");
            return new ProjectionInfo((CoordinateSystem)new CoordinateSystemFactory().CreateFromWkt(wkt));
        }

        // A coordinate system given as WKT (the contents of a .prj file); WKT that does not parse throws.
        public static ProjectionInfo FromEsriString(string esriString)
        {
            return new ProjectionInfo((CoordinateSystem)new CoordinateSystemFactory().CreateFromWkt(esriString));
        }

        public int AuthorityCode => (int)System.AuthorityCode;

        // Equal when the definitions are equal, not only the same instance.
        public override bool Equals(object obj)
        {
            var other = obj as ProjectionInfo;
            return other != null && System.EqualParams(other.System);
        }
    }
}
