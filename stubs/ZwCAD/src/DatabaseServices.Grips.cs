// Stand-in for the CAD host: grips of entities and the grip overrule that may replace them.
using System.Collections.Generic;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Runtime;

namespace ZwSoft.ZwCAD.DatabaseServices
{
    public enum GripStatus { GripsDone = 0 }

    public enum GetGripPointsFlags { }

    public partial class GripData { }

    public partial class GripDataCollection : List<GripData> { }

    public abstract partial class Entity
    {
        // An entity's own grips: the corners of its extents; dragging one moves the entity.
        public virtual void GetGripPoints(Point3dCollection gripPoints, IntegerCollection snapModes, IntegerCollection geometryIds)
        {
            var e = GeomExtents;
            gripPoints.Add(e.MinPoint);
            gripPoints.Add(new Point3d(e.MaxPoint.X, e.MinPoint.Y, e.MinPoint.Z));
            gripPoints.Add(e.MaxPoint);
            gripPoints.Add(new Point3d(e.MinPoint.X, e.MaxPoint.Y, e.MinPoint.Z));
        }

        public virtual void MoveGripPointsAt(IntegerCollection indices, Vector3d offset)
        {
            TransformBy(Matrix3d.Displacement(offset));
        }
    }

    // The base calls give the entity's own behaviour (entities here have grip points, no grip data).
    public partial class GripOverrule : Overrule
    {
        public virtual void GetGripPoints(Entity entity, GripDataCollection grips, double curViewUnitSize, int gripSize, Vector3d curViewDir, GetGripPointsFlags bitFlags) { }

        public virtual void GetGripPoints(Entity entity, Point3dCollection gripPoints, IntegerCollection snapModes, IntegerCollection geometryIds)
        {
            entity.GetGripPoints(gripPoints, snapModes, geometryIds);
        }

        public virtual void MoveGripPointsAt(Entity entity, IntegerCollection indices, Vector3d offset)
        {
            entity.MoveGripPointsAt(indices, offset);
        }

        public virtual void OnGripStatusChanged(Entity entity, GripStatus status) { }
    }
}
