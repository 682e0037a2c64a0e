/*
 * Downloads a map image covering the current view and inserts it as a raster that spans the view.
 * Insert(tr) builds a Geoapify_Request from the corners of CurentView.Size, saves the reply as a
 * randomly named PNG beside the assembly and places it at CurentView.Min. Insert(path, tr) inserts
 * an existing file and hooks Update to the active document's ViewChanged event. On each view
 * change, Update erases the previous map and downloads a new one. _map is the state shared between
 * insert and erase, so an Insert must run before the first Update.
 */
using GeoLibrary;
using OSM;
using System;
using System.Net;
using System.Reflection;
using ZWLibrary;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using AcadApp = ZwSoft.ZwCAD.ApplicationServices.Application;

namespace ZW_OSM
{
    public class DynamicMap
    {
        public static Vector2d ViewSize => new Vector2d(CurentView.Width, CurentView.Height);
        /// <summary>
        /// Last inserted map; it is reassigned by every Insert and read by EraseLast, so it is null
        /// until an Insert has run.
        /// </summary>
        static Raster _map;
        public static void Insert(Transaction tr)
        {
            // The file must exist at path before the Raster is created on it, so the download
            // comes first.
            var path = RandomPath();
            import(path);
            _map = new Raster(path);

            var lowerLeft = CurentView.Min;
            var Size = CurentView.Size;
            _map.Insert(lowerLeft.As2D(), Size, tr);
        }

        private static void import(string path)
        {
            var Size = CurentView.Size;

            using (var wc = new WebClient())
            {
                var request = new Geoapify_Request(Size.MinPoint.ToGeoPoint(), Size.MaxPoint.ToGeoPoint());
                var query = request.Query();
                // A failed download throws here; when called from Update, the exception is caught
                // and printed, and the erase is rolled back.
                wc.DownloadFile(query, path);
            }
        }

        static string RandomPath()
        {
            // GetRandomFileName yields a name with an extension, which is stripped and replaced by
            // .png, so each call gives a new file in the assembly's folder.
            return System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" +
                System.IO.Path.GetFileNameWithoutExtension(System.IO.Path.GetRandomFileName()) + ".png";

        }

        public static void Insert(string path, Transaction tr)
        {
            Document doc = AcadApp.DocumentManager.MdiActiveDocument;

            _map = new Raster(path);
            var lowerLeft = CurentView.Min;
            var Size = CurentView.Size;
            _map.Insert(lowerLeft.As2D(), Size, tr);

            // Each call adds another handler, so calling this twice makes Update run twice per
            // view change.
            doc.ViewChanged += Update;



        }

        public static void Update(object sender, EventArgs e)
        {
            var doc = sender as Document;
            // The database is changed from an event handler, outside a command, so the document
            // must be locked first.
            using (DocumentLock loc = doc.LockDocument())
            {
                var tr = doc.Database.TransactionManager.StartTransaction();
                using (tr)
                {
                    try
                    {
                        // The old map is erased before Insert(tr) overwrites _map, so only the
                        // newest map stays referenced.
                        EraseLast(tr);
                        Insert(tr);
                        tr.Commit();
                    }
                    catch (Exception ex)
                    {
                        ZWPrinter.Print(ex.Message);
                    }
                    loc.Dispose();
                }
            }
        }

        static void EraseLast(Transaction tr)
        {
            _map.Def().Erase();
        }
    }
}
