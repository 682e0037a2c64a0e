// Stand-in for the CAD host: single-line texts, hatches, entity and layer colours, and their part of LIST.
// A hatch keeps its boundary loops as points; its pattern lines are not computed.
using System.Collections.Generic;
using System.Linq;
using ZwSoft.ZwCAD.Colors;
using ZwSoft.ZwCAD.Geometry;

namespace ZwSoft.ZwCAD.DatabaseServices
{
    public abstract partial class Entity
    {
        // 0 by block, 1..255 a colour, 256 (the default) by layer.
        public int ColorIndex { get; set; } = 256;
    }

    public partial class LayerTableRecord
    {
        public Color Color { get; set; } = Color.FromColorIndex(ColorMethod.ByAci, 7);
    }

    // Left-aligned on its baseline at Position; its extents take each character as 0.6 of the height wide.
    public partial class DBText : Entity
    {
        public Point3d Position { get; set; }
        public double Height { get; set; }
        public string TextString { get; set; } = "";

        public override Extents3d GeomExtents => new Extents3d(Position, Position + new Vector3d(0.6 * Height * TextString.Length, Height, 0));
        public override void TransformBy(Matrix3d transform) { Position = Position.TransformBy(transform); }
        internal override string ListDetails() { return "at " + Position + " height=" + Num.F(Height) + " \"" + TextString + "\""; }
    }

    public enum HatchPatternType { PreDefined = 1 }

    public enum HatchLoopTypes { Default = 0 }

    public partial class Hatch : Entity
    {
        readonly List<List<Point3d>> _loops = new List<List<Point3d>>();
        public string PatternName { get; private set; } = "";
        public double PatternScale { get; set; } = 1;

        public void SetHatchPattern(HatchPatternType patternType, string patternName)
        {
            PatternName = patternName;
        }

        // A loop from the boundary entities (polylines), taken as they are now.
        public void AppendLoop(HatchLoopTypes loopType, ObjectIdCollection dbObjIds)
        {
            _loops.Add(dbObjIds.Select(id => (Polyline)id.Object).SelectMany(p => Enumerable.Range(0, p.NumberOfVertices).Select(p.GetPoint3dAt)).ToList());
        }

        public override Extents3d GeomExtents
        {
            get
            {
                var e = new Extents3d();
                foreach (var p in _loops.SelectMany(l => l))
                    e.AddPoint(p);
                return e;
            }
        }

        public override void TransformBy(Matrix3d transform)
        {
            foreach (var loop in _loops)
                for (int i = 0; i < loop.Count; i++)
                    loop[i] = loop[i].TransformBy(transform);
        }

        internal override string ListDetails()
        {
            return "pattern=" + PatternName + " scale=" + Num.F(PatternScale) + " color=" + ColorIndex + " loops=" + _loops.Count;
        }
    }
}
