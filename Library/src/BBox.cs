/*
 * Holds small geometry helpers: a point, an axis-aligned box that grows as points are added,
 * degree/radian conversion, a secant function and an abstract licence check. BBox stores its
 * corners as Point objects and replaces them with new ones when it changes.
 */
namespace Library
{
    public class Point
    {
        public double X;
        public double Y;

        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    // An axis-aligned 2D box; BBox() is empty until the first Add.
    public class BBox
    {
        /// <summary>
        /// Null in a box made by BBox(); IsNull is true while either corner is null.
        /// </summary>
        public Point Min;
        public Point Max;

        public BBox()
        {
        }

        public BBox(double minX, double minY, double maxX, double maxY)
        {
            Min = new Point(minX, minY);
            Max = new Point(maxX, maxY);
        }

        public BBox(Point min, Point max) : this(min.X, min.Y, max.X, max.Y)
        {
        }

        /// <summary>
        /// Width and Height need both corners set, and they are negative when Max lies below Min.
        /// </summary>
        public double Width => Max.X - Min.X;
        public double Height => Max.Y - Min.Y;

        public bool IsNull()
        {
            return Min == null || Max == null;
        }

        // False for a null, empty or inverted box.
        public static bool IsValid(BBox box)
        {
            return box != null && !box.IsNull() && box.Width > 0 && box.Height > 0;
        }

        public void Add(Point p)
        {
            // The first point makes a zero-size box: Add(3,4) gives Min = Max = (3,4), Width 0, so
            // IsValid stays false until a point differs in both X and Y.
            if (IsNull())
            {
                Min = new Point(p.X, p.Y);
                Max = new Point(p.X, p.Y);
                return;
            }
            // Later points widen each axis on its own: box (0,0)-(2,2) plus (5,-1) becomes
            // (0,-1)-(5,2).
            Min = new Point(System.Math.Min(Min.X, p.X), System.Math.Min(Min.Y, p.Y));
            Max = new Point(System.Math.Max(Max.X, p.X), System.Math.Max(Max.Y, p.Y));
        }

        /// <summary>
        /// On a null corner the other coordinate starts at 0: SetMinX(3) on an empty box gives Min
        /// (3,0) while Max stays null.
        /// </summary>
        public void SetMinX(double v) { Min = new Point(v, Min == null ? 0 : Min.Y); }
        public void SetMinY(double v) { Min = new Point(Min == null ? 0 : Min.X, v); }
        public void SetMaxX(double v) { Max = new Point(v, Max == null ? 0 : Max.Y); }
        public void SetMaxY(double v) { Max = new Point(Max == null ? 0 : Max.X, v); }
    }

    public static class AngleConverter
    {
        /// <summary>
        /// Deg2Rad(180) gives π, and Rad2Deg reverses it.
        /// </summary>
        public static double Deg2Rad(double deg) { return deg * System.Math.PI / 180.0; }
        public static double Rad2Deg(double rad) { return rad * 180.0 / System.Math.PI; }
    }
}

namespace ZWMath
{
    public static class TrygonomethricCalculator
    {
        // sec x = 1 / cos x
        public static double secf(double radians)
        {
            // secf(0) is 1, and the result grows very large in magnitude as the cosine nears zero.
            return 1.0 / System.Math.Cos(radians);
        }
    }
}

namespace License
{
    // The licence state that a product checks before it works.
    public abstract class ILicense
    {
        public abstract bool IsActive();
    }
}
