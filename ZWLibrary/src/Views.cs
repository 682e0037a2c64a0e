/*
 * Geometry helpers for the active drawing's view. It provides extension methods on extents and
 * points, the current view as a box in the XY plane, and zooming either to a box or to the
 * drawing's extents.
 */
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;

namespace ZWLibrary
{
    public static class ExtentsExtender
    {
        /// <summary>
        /// The corners are not checked for order; a box from (2,3) to (7,5) has width 5 and height
        /// 2.
        /// </summary>
        public static double Width(this Extents3d e) { return e.MaxPoint.X - e.MinPoint.X; }
        public static double Height(this Extents3d e) { return e.MaxPoint.Y - e.MinPoint.Y; }
        /// <summary>
        /// Both corner helpers keep the minimum Z.
        /// </summary>
        public static Point3d LeftTop(this Extents3d e) { return new Point3d(e.MinPoint.X, e.MaxPoint.Y, e.MinPoint.Z); }
        public static Point3d RightBottom(this Extents3d e) { return new Point3d(e.MaxPoint.X, e.MinPoint.Y, e.MinPoint.Z); }

        // Edges count as inside.
        public static bool Contains(this Extents3d e, Point3d p)
        {
            // Z is ignored; e.g. (0,5) is inside a box from (0,0) to (10,5).
            return p.X >= e.MinPoint.X && p.X <= e.MaxPoint.X && p.Y >= e.MinPoint.Y && p.Y <= e.MaxPoint.Y;
        }
    }

    public static class PointExtender
    {
        public static Point2d As2D(this Point3d p) { return new Point2d(p.X, p.Y); }
    }

    // The current view of the active drawing.
    public static class CurentView
    {
        /// <summary>
        /// Each read asks the editor again, so Width, Height and Size reflect the view at the
        /// moment of the call.
        /// </summary>
        static ViewTableRecord View => Cmd.Doc.Editor.GetCurrentView();
        public static double Width => View.Width;
        public static double Height => View.Height;
        public static Point3d Min => Size.MinPoint;

        public static Extents3d Size
        {
            get
            {
                var v = View;
                // Centre (10,20), width 8 and height 4 give a box from (6,18) to (14,22), both at
                // Z zero.
                return new Extents3d(new Point3d(v.CenterPoint.X - v.Width / 2, v.CenterPoint.Y - v.Height / 2, 0),
                    new Point3d(v.CenterPoint.X + v.Width / 2, v.CenterPoint.Y + v.Height / 2, 0));
            }
        }
    }

    public static class Zoom
    {
        // Shows the box: the view is centred on it and takes its size.
        public static void Extends(Extents3d box)
        {
            var ed = Cmd.Doc.Editor;
            var view = ed.GetCurrentView();
            // E.g. a box from (0,0) to (100,50) gives centre (50,25), width 100 and height 50.
            view.CenterPoint = new Point2d((box.MinPoint.X + box.MaxPoint.X) / 2, (box.MinPoint.Y + box.MaxPoint.Y) / 2);
            view.Width = box.Width();
            view.Height = box.Height();
            ed.SetCurrentView(view);
        }

        // Shows the whole drawing; an empty drawing leaves the view as it is.
        public static void Extends()
        {
            var db = Cmd.Doc.Database;
            // Relies on an empty drawing's extents being reversed, with the minimum above the
            // maximum; only X is compared.
            if (db.Extmin.X <= db.Extmax.X)
                Extends(new Extents3d(db.Extmin, db.Extmax));
        }
    }
}
