/*
 * Estimates a whole zoom level at which mapArea fits Viewport. It computes a horizontal ratio and
 * a vertical ratio, the vertical one through Mercator latitude transforms. The larger ratio is
 * multiplied by paddingFactor, and log2 of 360/(ratio·256) is truncated to an int.
 */
using Library;

namespace OSM
{
    public class OSM_Zoom_calculator
    {
        public int Zoom(BBox Viewport, BBox mapArea, int paddingFactor)
        {

            double south = System.Math.Log((System.Math.Sin(AngleConverter.Deg2Rad(mapArea.Min.Y)) + 1) / System.Math.Cos(AngleConverter.Deg2Rad(mapArea.Min.Y)));
            double north = System.Math.Log((System.Math.Sin(AngleConverter.Deg2Rad(mapArea.Max.Y)) + 1) / System.Math.Cos(AngleConverter.Deg2Rad(mapArea.Max.Y)));
            // Latitude at the Mercator midpoint of south and north, recovered with atan(sinh).
            double centerY = AngleConverter.Rad2Deg(System.Math.Atan(System.Math.Sinh((south + north) / 2)));
            double zoomFraction = mapArea.Width / Viewport.Width;
            double ry1 = System.Math.Log(System.Math.Tan(System.Math.PI * (0.25 + centerY / 360)));
            double ry2 = System.Math.Log(System.Math.Tan(System.Math.PI * (0.25 + mapArea.Max.Y / 360)));
            double zoomFraction2 = (Viewport.Height / 2) / (40.7436654315252 * (ry2 - ry1));
            double zoomFractionFinal = 360 / (zoomFraction2 * 256);

            double actualFraction = System.Math.Max(zoomFraction, zoomFractionFinal) * paddingFactor;
            // Example: an actualFraction of 360/262144 gives log2(1024) = 10; the cast truncates
            // toward zero, so 10.7 becomes 10.
            return (int)System.Math.Log(360 / (actualFraction * 256), 2);
        }
    }
}
