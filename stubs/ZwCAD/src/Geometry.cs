// Stand-in for the CAD host: plain value types of ZwSoft.ZwCAD.Geometry.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ZwSoft.ZwCAD.Geometry
{
    public partial struct Point3d
    {
        public readonly double X, Y, Z;
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public static Point3d Origin => new Point3d(0, 0, 0);
        public Vector3d GetAsVector() { return new Vector3d(X, Y, Z); }
        public double DistanceTo(Point3d p) { return (p - this).Length; }
        public Point3d TransformBy(Matrix3d m) { return m.Apply(X, Y, Z, 1).AsPoint(); }
        public static Vector3d operator -(Point3d a, Point3d b) { return new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static Point3d operator +(Point3d a, Vector3d v) { return new Point3d(a.X + v.X, a.Y + v.Y, a.Z + v.Z); }
        public static Point3d operator -(Point3d a, Vector3d v) { return new Point3d(a.X - v.X, a.Y - v.Y, a.Z - v.Z); }
        public override string ToString() { return "(" + Num.F(X) + "," + Num.F(Y) + "," + Num.F(Z) + ")"; }
    }

    public partial struct Point2d
    {
        public readonly double X, Y;
        public Point2d(double x, double y) { X = x; Y = y; }
        public override string ToString() { return "(" + Num.F(X) + "," + Num.F(Y) + ")"; }
    }

    public partial struct Vector3d
    {
        public readonly double X, Y, Z;
        public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public static Vector3d XAxis => new Vector3d(1, 0, 0);
        public static Vector3d YAxis => new Vector3d(0, 1, 0);
        public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);
        public Vector3d TransformBy(Matrix3d m) { return m.Apply(X, Y, Z, 0); }
        internal Point3d AsPoint() { return new Point3d(X, Y, Z); }
        public static Vector3d operator *(Vector3d v, double s) { return new Vector3d(v.X * s, v.Y * s, v.Z * s); }
        public override string ToString() { return "(" + Num.F(X) + "," + Num.F(Y) + "," + Num.F(Z) + ")"; }
    }

    public partial struct Vector2d
    {
        public readonly double X, Y;
        public Vector2d(double x, double y) { X = x; Y = y; }
    }

    // An affine 4x4 matrix, row-major; default(Matrix3d) is treated as the identity.
    public partial struct Matrix3d
    {
        readonly double[] _m;
        Matrix3d(double[] m) { _m = m; }
        double[] M => _m ?? new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };

        public static Matrix3d Displacement(Vector3d v)
        {
            return new Matrix3d(new double[] { 1, 0, 0, v.X, 0, 1, 0, v.Y, 0, 0, 1, v.Z, 0, 0, 0, 1 });
        }
        public static Matrix3d Scaling(double s, Point3d c)
        {
            return new Matrix3d(new double[] { s, 0, 0, c.X * (1 - s), 0, s, 0, c.Y * (1 - s), 0, 0, s, c.Z * (1 - s), 0, 0, 0, 1 });
        }

        internal Vector3d Apply(double x, double y, double z, double w)
        {
            var m = M;
            return new Vector3d(m[0] * x + m[1] * y + m[2] * z + m[3] * w, m[4] * x + m[5] * y + m[6] * z + m[7] * w, m[8] * x + m[9] * y + m[10] * z + m[11] * w);
        }

        public static Matrix3d operator *(Matrix3d a, Matrix3d b)
        {
            double[] x = a.M, y = b.M, r = new double[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        r[i * 4 + j] += x[i * 4 + k] * y[k * 4 + j];
            return new Matrix3d(r);
        }
    }

    public partial struct CoordinateSystem3d
    {
        public readonly Point3d Origin;
        public readonly Vector3d Xaxis, Yaxis;
        public CoordinateSystem3d(Point3d origin, Vector3d xAxis, Vector3d yAxis) { Origin = origin; Xaxis = xAxis; Yaxis = yAxis; }
    }

    public partial class Point3dCollection
    {
        readonly List<Point3d> _items = new List<Point3d>();
        public void Add(Point3d p) { _items.Add(p); }
        public int Count => _items.Count;
        public Point3d this[int i] => _items[i];
    }

    public partial class IntegerCollection
    {
        readonly int[] _items;
        public IntegerCollection() : this(new int[0]) { }
        public IntegerCollection(int[] values) { _items = values; }
        public int this[int i] => _items[i];
    }

    // Number formatting shared by the stand-in's printouts.
    static class Num
    {
        internal static string F(double v) { return v.ToString("0.######", CultureInfo.InvariantCulture); }
    }
}
