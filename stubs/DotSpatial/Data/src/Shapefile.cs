// Stand-in for DotSpatial.Data: a shapefile read whole (.shp geometry, .dbf attributes, .prj coordinate
// system) by NetTopologySuite.IO.Esri.Shapefile; the .prj's WKT goes to the projections stand-in.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DotSpatial.Projections;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;

namespace DotSpatial.Data
{
    // Only polygons are told apart: the plug-ins ask for no other type.
    public enum FeatureType { Unspecified, Polygon }

    // One shape and its row of the attribute table.
    public class Feature
    {
        public Geometry Geometry { get; }
        public DataRow DataRow { get; }
        internal Feature(Geometry geometry, DataRow row) { Geometry = geometry; DataRow = row; }
    }

    public class Shapefile
    {
        public FeatureType FeatureType { get; private set; }
        // The coordinate system of the .prj; null when the file has none.
        public ProjectionInfo Projection { get; private set; }
        // One column a .dbf field, in field order; a value is null where the .dbf holds none.
        public DataTable DataTable { get; } = new DataTable();
        public List<Feature> Features { get; } = new List<Feature>();

        // Reads the whole file; throws when the .shp, .dbf or .prj cannot be read. Deleted records are left out.
        public static Shapefile OpenFile(string fileName)
        {
            var sf = new Shapefile();
            using (var reader = NetTopologySuite.IO.Esri.Shapefile.OpenRead(fileName))
            {
                sf.FeatureType = reader.ShapeType.IsPolygon() ? FeatureType.Polygon : FeatureType.Unspecified;
                if (!string.IsNullOrWhiteSpace(reader.Projection))
                    sf.Projection = ProjectionInfo.FromEsriString(reader.Projection);
                for (int i = 0; i < reader.Fields.Count; i++)
                    sf.DataTable.Columns.Add(reader.Fields[i].Name, typeof(object));
                while (reader.Read(out bool deleted))
                    if (!deleted)
                    {
                        var row = sf.DataTable.Rows.Add(Enumerable.Range(0, reader.Fields.Count).Select(i => reader.Fields[i].Value).ToArray());
                        sf.Features.Add(new Feature(reader.Geometry.Copy(), row));
                    }
            }
            return sf;
        }
    }
}
