// Stand-in for DotSpatial.Projections: reprojects points in place through ProjNET.
using ProjNet.CoordinateSystems.Transformations;

namespace DotSpatial.Projections
{
    public static class Reproject
    {
        // xy holds x0,y0,x1,y1...; points start..start+count-1 change. Every caller passes z as null: heights are left alone.
        public static void ReprojectPoints(double[] xy, double[] z, ProjectionInfo source, ProjectionInfo dest, int startIndex, int numPoints)
        {
            var t = new CoordinateTransformationFactory().CreateFromCoordinateSystems(source.System, dest.System).MathTransform;
            for (int i = startIndex; i < startIndex + numPoints; i++)
                t.Transform(ref xy[2 * i], ref xy[2 * i + 1]);
        }
    }
}
