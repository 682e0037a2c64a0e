/*
 * Extension methods on ZW_Leaflet_Tile that give the insertion point for a neighbouring tile
 * image, stepping from the current image's geometric extents. The below and left variants offset
 * the minimum corner by the tile's Size, while the others reuse corners of the extents.
 * NextPosition picks one direction using Edge, the side of the image nearest a picked point, so
 * the neighbour is placed against that side.
 */
using ZWLibrary;
using ZwSoft.ZwCAD.Geometry;

namespace ZW_OSM.Leaflet {
    static class ZW_LeafletTile_PositionCalculator {
        public static Point3d NextBelowPosition(this ZW_Leaflet_Tile zwtile) {
            var px = zwtile.Image.GeomExtents.MinPoint;
            // Size is the image height, so this is the minimum corner of a same-sized tile
            // directly below.
            return px + new Vector3d(0, -zwtile.Size, 0);
        }

        public static Point3d NextAbovePosition(this ZW_Leaflet_Tile zwtile) {
            var ext = zwtile.Image.GeomExtents;
            return ext.LeftTop();
        }

        public static Point3d NextRightPosition(this ZW_Leaflet_Tile zwtile) {
            var ext = zwtile.Image.GeomExtents;
            return ext.RightBottom();
        }

        public static Point3d NextLeftPosition(this ZW_Leaflet_Tile zwtile) {
            var px = zwtile.Image.GeomExtents.MinPoint;
            return px + new Vector3d(-zwtile.Size, 0, 0);
        }

        public static Point3d NextLeftBelowPosition(this ZW_Leaflet_Tile zwtile) {
            var px = zwtile.Image.GeomExtents.MinPoint;
            return px + new Vector3d(-zwtile.Size, -zwtile.Size, 0);
        }

        public static Point3d NextLeftAbovePosition(this ZW_Leaflet_Tile zwtile) {
            var px = zwtile.Image.GeomExtents.MinPoint;
            return px + new Vector3d(-zwtile.Size, zwtile.Size, 0);
        }

        public static Point3d NextRightBelowPosition(this ZW_Leaflet_Tile zwtile) {
            var ext = zwtile.Image.GeomExtents;
            var px = zwtile.Image.GeomExtents.MinPoint;
            // The X step uses the image width while the Y step uses Size, the height.
            return px + new Vector3d(ext.Width(), -zwtile.Size, 0);
        }

        public static Point3d NextRightAbovePosition(this ZW_Leaflet_Tile zwtile) {
            return zwtile.Image.GeomExtents.MaxPoint;
        }

        public static Point3d NextPosition(this ZW_Leaflet_Tile zwtile, Point3d px) {
            switch (zwtile.Edge(px)) {
                case ZW_Leaflet_Tile.Edges.Left:
                    return zwtile.NextLeftPosition();
                case ZW_Leaflet_Tile.Edges.Right:
                    return zwtile.NextRightPosition();
                case ZW_Leaflet_Tile.Edges.Top:
                    return zwtile.NextAbovePosition();
                case ZW_Leaflet_Tile.Edges.Bottom:
                // Bottom and any unmatched value both fall through to the tile below.
                default:
                    return zwtile.NextBelowPosition();
            }

        }
    }
}
