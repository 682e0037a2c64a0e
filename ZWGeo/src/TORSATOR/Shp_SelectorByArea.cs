using System.Linq;
using NetTopologySuite.Geometries;
using TORSATOR.Services;
using ZwSoft.ZwCAD.DatabaseServices;
using ZWLibrary;

namespace TORSATOR
{
    // Makes the GIS entities that lie inside a closed polyline the selection: wholly inside or on its boundary
    // (NetTopologySuite's Covers); one that crosses the boundary or lies outside is left out, and so is the polyline
    // itself. A polyline's shape is its vertices, any other entity's its extents. Anything else than a closed
    // polyline bounds no area: a warning, and the selection stays as it was.
    public class Shp_SelectorByArea
    {
        static readonly GeometryFactory factory = new GeometryFactory();
        readonly ObjectId _area;

        public Shp_SelectorByArea(ObjectId areaEntity)
        {
            _area = areaEntity;
        }

        public void Evaluate()
        {
            var db = HostApplicationServices.WorkingDatabase;
            var inside = new ObjectIdCollection();
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var outline = _area.IsNull ? null : tr.GetObject(_area, OpenMode.ForRead) as Polyline;
                if (outline == null || !outline.Closed)
                {
                    ZWPrinter.Print("\n" + TorsaTor_Text.Get("IDS_Select_Entities_InvalidType_warning"));
                    return;
                }
                var area = factory.CreatePolygon(Vertices(outline));
                foreach (ObjectId id in (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForRead))
                    if (id != _area && ShpEntityFactory.Create(id, tr) != null && area.Covers(Shape((Entity)tr.GetObject(id, OpenMode.ForRead))))
                        inside.Add(id);
                tr.Commit();
            }
            SelectorByObjectIds.Select(inside);
        }

        static Geometry Shape(Entity e)
        {
            var pl = e as Polyline;
            if (pl != null)
                return factory.CreateLineString(Vertices(pl));
            var x = e.GeometricExtents;
            return factory.ToGeometry(new Envelope(x.MinPoint.X, x.MaxPoint.X, x.MinPoint.Y, x.MaxPoint.Y));
        }

        // The vertices, the first repeated at the end when the polyline is closed.
        internal static Coordinate[] Vertices(Polyline pl)
        {
            var v = Enumerable.Range(0, pl.NumberOfVertices).Select(i => pl.GetPoint2dAt(i)).Select(p => new Coordinate(p.X, p.Y)).ToList();
            if (pl.Closed)
                v.Add(v[0]);
            return v.ToArray();
        }
    }
}
