/*
 * Replaces the grips of raster images that represent valid map tiles with the midpoints of their
 * four edges. Dragging one of those grips inserts the neighbouring tile across that edge and moves
 * it beside the original. A static map records tiles added this way, which stops the same
 * neighbour from being inserted twice until the grip session ends and the map is cleared. Each
 * insertion runs in its own transaction on the working database, and the tile server address is
 * read from configuration.
 */
using NetTopologySuite.Geometries;
using OSM;
using OSM.Leaflet;
using ZW_OSM.Leaflet;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Runtime;

namespace ZW_OSM.commands {
    class OSM_GripOverrule : GripOverrule {

        /// <summary>
        /// Static, so it is shared by every overruled image, and cleared only when GripsDone is
        /// reported.
        /// </summary>
        static Leaflet_Map _map = new Leaflet_Map();

        class OSM_GripsCalculator {
            Entity _entity;

            public OSM_GripsCalculator(Entity entity) {
                _entity = entity;
            }

            /// <summary>
            /// Recomputed from the current extents on each access, in the order right, left, top
            /// and bottom midpoint. Extents (0,0)–(10,20) give dy = 20 and dx = 10, which yield
            /// (10,10), (0,10), (5,20) and (5,0).
            /// </summary>
            public Point3dCollection Grips {
                get {
                    var ext = _entity.GeomExtents;
                    Point3dCollection grips = new Point3dCollection();

                    var dy = ext.MaxPoint.Y - ext.MinPoint.Y;
                    var dx = ext.MaxPoint.X - ext.MinPoint.X;

                    Point3d p0 = ext.MaxPoint - new Vector3d(0, dy * 0.5, 0);
                    Point3d p1 = ext.MinPoint + new Vector3d(0, dy * 0.5, 0);
                    Point3d p2 = ext.MaxPoint - new Vector3d(dx * 0.5, 0, 0);
                    Point3d p3 = ext.MinPoint + new Vector3d(dx * 0.5, 0, 0);
                    grips.Add(p0);
                    grips.Add(p1);
                    grips.Add(p2);
                    grips.Add(p3);

                    return grips;
                }
            }

            public Point3d GripAt(int index) {
                return Grips[index];
            }
        }

        public override void GetGripPoints(Entity entity, GripDataCollection grips, double curViewUnitSize, int gripSize, Vector3d curViewDir, GetGripPointsFlags bitFlags) {
            IsApplicable(entity);
            base.GetGripPoints(entity, grips, curViewUnitSize, gripSize, curViewDir, bitFlags);
        }

        public override void GetGripPoints(Entity entity, Point3dCollection gripPoints, IntegerCollection snapModes, IntegerCollection geometryIds) {

            if (IsApplicable(entity)) {

                var points = new Point3dCollection();
                // Base grips go into a local collection that is not passed on, so the caller sees
                // only the four midpoints, indexed 0 to 3 as MoveGripPointsAt expects.
                base.GetGripPoints(entity, points, snapModes, geometryIds);

                OSM_GripsCalculator gc = new OSM_GripsCalculator(entity);
                var grips = gc.Grips;
                gripPoints.Add(grips[0]);
                gripPoints.Add(grips[1]);
                gripPoints.Add(grips[2]);
                gripPoints.Add(grips[3]);
                return;
            }

            base.GetGripPoints(entity, gripPoints, snapModes, geometryIds);
        }

        /// <summary>
        /// Read from DefaultProjection on every access and handed to each inserter.
        /// </summary>
        protected DotSpatial.Projections.ProjectionInfo Projection {
            get { return DefaultProjection.Projection; }
        }

        public override void MoveGripPointsAt(Entity entity, IntegerCollection indices, Vector3d offset) {
            if (IsApplicable(entity)) {
                OSM_GripsCalculator gc = new OSM_GripsCalculator(entity);
                // Only the first dragged grip is used, and its point is recomputed from the
                // image's current extents.
                Point3d grip = gc.GripAt(indices[0]);
                AddNewTile(entity,grip,offset);
                return;
            }
            base.MoveGripPointsAt(entity, indices, offset);


        }

        public bool AddNewTile(Entity entity,Point3d sp, Vector3d offset) {
            // Offsets shorter than 0.001 insert nothing.
            if (offset.Length < 0.001) {
                return false;
            }

            var tile = new ZW_Leaflet_Tile(entity as RasterImage);
            var next=tile.Next(sp);

            if (_map.Contains(next)) {
                return false;
            }

            // Returning false inside this using disposes the transaction without Commit, so a
            // failed draw leaves nothing behind.
            using (var tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction()) {
                OSM_ZWMapInserter insert = new OSM_ZWMapInserter(OSM_Config.Config.AsString("LeafletAdress"), this.Projection, tr);
                if (insert.Draw(next, tile.Size) != ErrorStatus.OK) {
                    return false;
                }

                // The inserter is new, so Drawn[0] is the image it has just inserted.
                var added = new ZW_Leaflet_Tile(
                    tr.GetObject(insert.Drawn[0], OpenMode.ForWrite) as RasterImage
                );
                // The edge holding the grip point decides the placement; an edge value not listed
                // here leaves the image where the inserter put it.
                switch (tile.Edge(sp)) {
                    case ZW_Leaflet_Tile.Edges.Left:
                        added.MoveTo(tile.NextLeftPosition());
                        break;
                    case ZW_Leaflet_Tile.Edges.Right:
                        added.MoveTo(tile.NextRightPosition());
                        break;
                    case ZW_Leaflet_Tile.Edges.Top:
                        added.MoveTo(tile.NextAbovePosition());
                        break;
                    case ZW_Leaflet_Tile.Edges.Bottom:
                        added.MoveTo(tile.NextBelowPosition());
                        break;
                }
                // Recorded only after the draw has succeeded and the image has been moved.
                _map.Add(next);
                tr.Commit();
            }
            return true;
        }

        public override void OnGripStatusChanged(Entity entity, GripStatus status) {
            if (IsApplicable(entity)) {
                var db = HostApplicationServices.WorkingDatabase;
                var doc = Application.DocumentManager.GetDocument(db);
                var ed = doc.Editor;

                if (status == GripStatus.GripsDone) {
                    // Clearing at the end of a grip session lets a later session add the same
                    // neighbours again.
                    _map.Clear();
                }

            }
            base.OnGripStatusChanged(entity, status);
        }

        public override bool IsApplicable(RXObject overruledSubject) {
            // An exact type comparison, so subclasses of RasterImage keep their default grips.
            if (overruledSubject.GetType() != typeof(RasterImage)) {
                return false;
            }
            var tile = new ZW_Leaflet_Tile(overruledSubject as RasterImage);

            // Images whose tile is not valid keep their default grip behaviour.
            if (!tile.Tile.IsValid()) {
                return false;
            }

            return true;
        }
    }
}
