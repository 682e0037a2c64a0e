/*
 * Extension methods that convert between ZwCAD Point2d/Point3d and NetTopologySuite Point by
 * copying X and Y; the Point3d overload drops Z.
 */
using ZwSoft.ZwCAD.Geometry;
using NetTopologySuite.Geometries;

namespace GeoLibrary
{
    public static class GeoPointConverter
    {
        public static Point2d ToZWPoint(this Point px)
        {
            return new Point2d( px.X,  px.Y );
        }

        public static Point ToGeoPoint(this Point3d px)
        {
            return new Point(px.X, px.Y);
        }

        public static Point ToGeoPoint(this Point2d px)
        {
            return new Point(px.X, px.Y);
        }
    }
}
