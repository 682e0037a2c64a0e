// Stand-in for DotSpatial.Projections: reprojects points in place through ProjNET.
using ProjNet.CoordinateSystems.Transformations;

namespace DotSpatial.Projections
{
    public static class Reproject
    {
        // xy holds x0,y0,x1,y1...; z (may be null) one value a point. Points start..start+count-1 change.
        public static void ReprojectPoints(double[] xy, double[] z, ProjectionInfo source, ProjectionInfo dest, int startIndex, int numPoints)
        {
            var t = new CoordinateTransformationFactory().CreateFromCoordinateSystems(source.System, dest.System).MathTransform;
            for (int i = startIndex; i < startIndex + numPoints; i++)
            {
                double x = xy[2 * i], y = xy[2 * i + 1], h = z == null ? 0 : z[i];
                t.Transform(ref x, ref y, ref h);
                xy[2 * i] = x;
                xy[2 * i + 1] = y;
                if (z != null)
                    z[i] = h;
            }
        }
    }
}
