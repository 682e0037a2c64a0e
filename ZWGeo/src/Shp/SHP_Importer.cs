using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using DotSpatial.Data;
using DotSpatial.Projections;
using NetTopologySuite.Geometries;
using TORSATOR.Services;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Runtime;
using ZWLibrary;
using Application = ZwSoft.ZwCAD.ApplicationServices.Core.Application;

namespace GIS.Shp
{
    // Draws the features of a shapefile into the active drawing with their attribute data (ShpEntity; the table
    // is the file's name): a point as a DBPoint, a line as a Polyline, each polygon ring as a closed Polyline,
    // one shape per part of a multi-geometry. Coordinates go from the source CRS (the options', else the .prj's)
    // to the target CRS; with no target they stay as in the file. Drawn holds each shape's entities (a polygon's
    // outer ring first).
    public class SHP_Importer
    {
        readonly string _path;
        ProjectionInfo _source;

        public SHP_Import_options Options { get; set; }
        public Shapefile sf;
        public List<ObjectIdCollection> Drawn = new List<ObjectIdCollection>();

        public SHP_Importer(string shpPath)
        {
            _path = shpPath;
        }

        // Reads the file; when it cannot be read, or has no .prj to reproject from, says why and fails.
        public ErrorStatus Initialize()
        {
            try
            {
                sf = Shapefile.OpenFile(_path);
            }
            catch (Exception e)
            {
                ZWPrinter.Print("\nCannot read " + _path + ": " + e.Message);
                return ErrorStatus.FileInvalid;
            }
            _source = Options.SourceCRS ?? sf.Projection;
            if (Options.TargetCRS != null && _source == null)
            {
                ZWPrinter.Print("\n" + _path + " has no .prj: choose its coordinate system.");
                return ErrorStatus.InvalidInput;
            }
            return ErrorStatus.OK;
        }

        public void Evaluate()
        {
            var table = System.IO.Path.GetFileNameWithoutExtension(_path);
            var db = Application.DocumentManager.MdiActiveDocument.Database;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                foreach (var f in sf.Features)
                    Draw(f.Geometry, new ShpEntity(table, sf.DataTable.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => Value(f.DataRow[c]))), tr);
                tr.Commit();
            }
            ZWPrinter.Print("\n" + _path + ": " + sf.Features.Count + " features read, " + Drawn.Sum(s => s.Count) + " entities drawn.");
        }

        // Numbers as doubles, dates as yyyy-MM-dd, the rest (and no value) as text.
        static object Value(object v)
        {
            if (v is DateTime)
                return ((DateTime)v).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            if (v is string || v is bool || v is DBNull)
                return Convert.ToString(v, CultureInfo.InvariantCulture);
            return Convert.ToDouble(v, CultureInfo.InvariantCulture);
        }

        void Draw(Geometry g, ShpEntity data, Transaction tr)
        {
            var shape = new ObjectIdCollection();
            if (g is NetTopologySuite.Geometries.Point)
            {
                var xy = Reprojected(g.Coordinates);
                shape.Add(Add(new DBPoint(new Point3d(xy[0], xy[1], double.IsNaN(g.Coordinate.Z) ? 0 : g.Coordinate.Z)), data, tr));
            }
            else if (g is LineString)
                shape.Add(Add(Polyline(g.Coordinates, false), data, tr));
            else if (g is Polygon)
                foreach (var ring in new[] { ((Polygon)g).Shell }.Concat(((Polygon)g).Holes))
                    shape.Add(Add(Polyline(ring.Coordinates.Take(ring.NumPoints - 1).ToArray(), true), data, tr));
            else
                for (int i = 0; i < g.NumGeometries; i++)
                    Draw(g.GetGeometryN(i), data, tr);
            if (shape.Count > 0)
                Drawn.Add(shape);
        }

        ObjectId Add(Entity e, ShpEntity data, Transaction tr)
        {
            var id = ZWDrawer.Add(e, tr);
            data.Write(e, tr);
            return id;
        }

        Polyline Polyline(Coordinate[] coords, bool closed)
        {
            var pl = new Polyline { Closed = closed };
            var xy = Reprojected(coords);
            for (int i = 0; i < coords.Length; i++)
                pl.AddVertexAt(i, new Point2d(xy[2 * i], xy[2 * i + 1]), 0, 0, 0);
            return pl;
        }

        // x0,y0,x1,y1... in the target CRS.
        double[] Reprojected(Coordinate[] coords)
        {
            var xy = coords.SelectMany(c => new[] { c.X, c.Y }).ToArray();
            if (Options.TargetCRS != null && !_source.Equals(Options.TargetCRS))
                Reproject.ReprojectPoints(xy, null, _source, Options.TargetCRS, 0, coords.Length);
            return xy;
        }
    }
}
