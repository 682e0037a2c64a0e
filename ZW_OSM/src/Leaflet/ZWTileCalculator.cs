/*
 * Converts a drawing point into whole grid steps measured from a known tile's minimum corner, with
 * square cells of the given size (10 by default).
 */
using NetTopologySuite.Geometries;
using OSM.Leaflet;
using ZwSoft.ZwCAD.Geometry;
using Point = ZwSoft.ZwCAD.Geometry.Point3d;


namespace ZW_OSM.Leaflet {
    class ZWTileCalculator {
        internal static Tile CalculateTile(Tile tile, Point3d OldTileMin, Point3d target, double size = 10) {
            var offset = target - OldTileMin;
            var offX = (int)System.Math.Floor(offset.X / size);
            // Y is negated so a target below the origin tile gives a larger tile Y; Floor makes
            // offsets between -1 and 0 count as -1, e.g. -18.9565 / 10 floors to -2, giving +2.
            var offY =((int)System.Math.Floor(offset.Y / size)) * (-1);

            return new Tile(tile.X + offX, tile.Y + offY, tile.Zoom);
        }


        internal static Point3d Position(
            Tile tile, Point3d OldTileMin, Point3d target, double size = 10
         ) {
            var offset = target - OldTileMin;
            var offX = ((int)System.Math.Floor(offset.X / size)) * size;
            // Unlike CalculateTile, Y is not negated here because the result is a drawing point,
            // not a tile index.
            var offY = ((int)System.Math.Floor(offset.Y / size)) * size;
            return OldTileMin + new Vector3d(offX, offY, 0);

        }
    }
}
