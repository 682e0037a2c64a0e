using System;
using System.Collections.Generic;
using System.IO;
using DotSpatial.Projections;
using Library;

namespace GIS.CRC
{
    public static class NamedProjections
    {
        // One "name;code" a line, the code in an OGC form such as EPSG:2180; '#' starts a comment.
        // A line that does not parse, or names an unknown code, is left out.
        public static Projections Read(string path)
        {
            var result = new Projections();
            foreach (var raw in File.ReadAllLines(path))
            {
                var line = raw.Trim();
                int sep = line.LastIndexOf(';');
                if (line.StartsWith("#") || sep < 1)
                    continue;
                try
                {
                    var crs = GML.OGC.CRS.ByGMLCode(line.Substring(sep + 1));
                    result.Add(new KeyValuePair<string, ProjectionInfo>(line.Substring(0, sep).Trim(), crs.Projection));
                }
                catch (Exception) { }
            }
            return result;
        }
    }

    public interface ICRCSelector
    {
        // Null when the user cancels.
        ProjectionInfo Ask();
    }

    public static class PointConverter
    {
        public static NetTopologySuite.Geometries.Point Convert(NetTopologySuite.Geometries.Point p, ProjectionInfo from, ProjectionInfo to)
        {
            var xy = new[] { p.X, p.Y };
            Reproject.ReprojectPoints(xy, null, from, to, 0, 1);
            return new NetTopologySuite.Geometries.Point(xy[0], xy[1]);
        }
    }

    public static class BBoxConverter
    {
        // The envelope of the box's four reprojected corners.
        public static BBox Convert(BBox box, ProjectionInfo from, ProjectionInfo to)
        {
            var xy = new[] { box.Min.X, box.Min.Y, box.Max.X, box.Min.Y, box.Max.X, box.Max.Y, box.Min.X, box.Max.Y };
            Reproject.ReprojectPoints(xy, null, from, to, 0, 4);
            var result = new BBox();
            for (int i = 0; i < 8; i += 2)
                result.Add(new Library.Point(xy[i], xy[i + 1]));
            return result;
        }
    }
}
