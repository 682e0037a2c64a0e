// Stand-in for the CAD host: points and lightweight polylines.
using System.Collections.Generic;
using System.Linq;
using ZwSoft.ZwCAD.Geometry;

namespace ZwSoft.ZwCAD.DatabaseServices
{
    public partial class DBPoint : Entity
    {
        public Point3d Position { get; set; }
        public DBPoint(Point3d position) { Position = position; }
        public override Extents3d GeomExtents => new Extents3d(Position, Position);
        public override void TransformBy(Matrix3d transform) { Position = Position.TransformBy(transform); }
        internal override string ListDetails() { return "at " + Position; }
    }

    // Straight segments only: bulges and widths are taken and not kept.
    public partial class Polyline : Entity
    {
        readonly List<Point2d> _vertices = new List<Point2d>();
        public bool Closed { get; set; }
        public int NumberOfVertices => _vertices.Count;

        public void AddVertexAt(int index, Point2d pt, double bulge, double startWidth, double endWidth) { _vertices.Insert(index, pt); }
        public Point2d GetPoint2dAt(int index) { return _vertices[index]; }
        /// <summary>
        /// In this stub the point is always at z 0, while the CAD host gives the vertex in world
        /// coordinates with the polyline's elevation and normal applied.
        /// </summary>
        public Point3d GetPoint3dAt(int index) { return new Point3d(_vertices[index].X, _vertices[index].Y, 0); }

        public override Extents3d GeomExtents
        {
            get
            {
                var e = new Extents3d();
                for (int i = 0; i < _vertices.Count; i++)
                    e.AddPoint(GetPoint3dAt(i));
                return e;
            }
        }

        /// <summary>
        /// The transformed z is dropped here, so this stub cannot move the polyline out of its
        /// plane, while the CAD host transforms its elevation and normal too.
        /// </summary>
        public override void TransformBy(Matrix3d transform)
        {
            for (int i = 0; i < _vertices.Count; i++)
            {
                var p = GetPoint3dAt(i).TransformBy(transform);
                _vertices[i] = new Point2d(p.X, p.Y);
            }
        }

        internal override string ListDetails() { return (Closed ? "closed " : "") + "vertices " + string.Join(" ", _vertices); }
    }
}
