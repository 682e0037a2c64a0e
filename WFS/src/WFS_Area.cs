/*
 * Holds a rectangle with its projection and renders it as a WFS BBOX value
 * "xmin,ymin,xmax,ymax,crs".
 */
using System.Globalization;
using DotSpatial.Projections;
using GML.OGC;
using Library;
using NetTopologySuite.Geometries;
using Point = NetTopologySuite.Geometries.Point;

namespace WFS
{
		public class WFS_Area
		{
				public BBox BBox;
				public readonly ProjectionInfo Crc;
				public WFS_Area(Point p1, Point p2, ProjectionInfo crc)
				{
						// With a null first point, BBox and Crc both stay null, so IsValid returns
						// false.
						if (p1 == null) return;
						BBox = new BBox(new Library.Point(p1.X, p1.Y), new Library.Point(p2.X, p2.Y));

						Crc = crc;
				}
				#region ------------- Stringify --------------
				/// <summary>
				///     <para> 
				/// クエリ文字列化
				///     </para>
				/// </summary>
				public override string ToString()
				{
						// Invariant format, so the output does not depend on the current culture:
						// "." as decimal point, no grouping and six decimals, so 139.5 becomes
						// "139.500000".
						var format =
								new NumberFormatInfo
								{
										NumberDecimalSeparator = ".",
										NumberDecimalDigits = 6, //小数点以下6桁で十分.
										NumberGroupSeparator = "",
								};

						var x_min = string.Format(format, "{0:N}", BBox.Min.X);
						var y_min = string.Format(format, "{0:N}", BBox.Min.Y);
						var x_max = string.Format(format, "{0:N}", BBox.Max.X);
						var y_max = string.Format(format, "{0:N}", BBox.Max.Y);
						var crc = new CRS(Crc);

						return $"{x_min},{y_min},{x_max},{y_max},{crc.GmlValue}";
				}
				#endregion

				public Point Min => new Point(BBox.Min.X, BBox.Min.Y, 0);
				public Point Max => new Point(BBox.Max.X, BBox.Max.Y, 0);

				internal bool IsValid()
				{
						// An area counts as usable only when it has a non-empty box and a
						// projection.
						if (BBox == null) { return false; }
						if (BBox.IsNull()) { return false; }
						if (Crc == null) { return false; }
						return true;
				}

				/// <summary>
				///   反転した矩形を生成する
				/// </summary>
				public WFS_Area Inverted()
				{
						// Swaps X and Y of both corners and keeps the projection, so (1,2)-(3,4)
						// becomes (2,1)-(4,3).
						return new WFS_Area(new Point(Min.Y, Min.X), new Point(Max.Y, Max.X), Crc);
				}
		}
}
