// The WMS jobs (J14 WMS_Import, J15 erase of a WMS map) through the CAD host stand-in, against the map server stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using Xunit;

namespace Tests
{
    public class WmsJobTests
    {
        /// <summary>
        /// The folder where the imported map files are expected to be saved; the tests count its
        /// files and compare each map's directory with it.
        /// </summary>
        public static readonly string Maps = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Szansa", "TorsaTor", "2025", "Maps");

        /// <summary>
        /// Finds the control by name anywhere in the form and casts it to T. It throws if no
        /// control or more than one control has the name, or if the type differs.
        /// </summary>
        static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        // In the WMS dialog: picks the server, ticks the layers, picks the CRS (by its text), the format and the
        // width; types the range unless it is null (the layers' range stays); presses Insert. Notes the CRS list.
        public static Func<Form, bool> Import(string[] layers, string crs, double[] range = null, string format = "png", string width = "1024", List<string> crsList = null)
        {
            // The returned handler always returns true, after pressing Insert once.
            return form =>
            {
                Find<ComboBox>(form, "servers").SelectedIndex = 0;
                // Every row's tick is set, not only the ticks being added, so layers ticked in an
                // earlier pass are unticked.
                foreach (ListViewItem i in Find<ListView>(form, "data").Items)
                    i.Checked = layers.Contains(i.Name);
                var crsBox = Find<ComboBox>(form, "crs");
                // The CRS entries are recorded before one is chosen. The caller passes the list
                // only when it wants to check the order, with the server's default first.
                crsList?.AddRange(crsBox.Items.Cast<string>());
                // Picks the only entry containing the text, for example "2180" gives "Poland CS92
                // (EPSG:2180)". Single throws when no entry or more than one entry matches.
                crsBox.SelectedItem = crsBox.Items.Cast<string>().Single(s => s.Contains(crs));
                Find<ComboBox>(form, "ImageFormats_list").SelectedItem = format;
                Find<ComboBox>(form, "width").Text = width;
                // The range != null test sits in the loop condition, so a null range writes none
                // of the four boxes and the layers' range shown in them is kept.
                for (int i = 0; range != null && i < 4; i++)
                    Find<TextBox>(form, "range" + i).Text = range[i].ToString(System.Globalization.CultureInfo.InvariantCulture);
                HostRun.Press(form, "Insert");
                return true;
            };
        }

        static string FileOf(RasterImage img)
        {
            // The definition is opened only to read its file name. The transaction is disposed
            // without a commit.
            using (var tr = img.Database.TransactionManager.StartTransaction())
                return ((RasterImageDef)tr.GetObject(img.ImageDefId, OpenMode.ForRead)).ActiveFileName;
        }

        [Fact]
        public void J14_WMS_Import_DownloadsTheMap_RefusesAnErrorAnswer_InsertsItOverTheRange_MarkedAsWMSMap()
        {
            MapServerFixture.Ensure();
            ZW_CRS.ActiveCRS.CRS = null;
            var crsList = new List<string>();
            var status = new List<string>();
            var host = new HostRun("ZWGeo.dll")
                // A server that cannot be reached is reported; then, with no active CRS, the server's list is offered:
                // Silesia and Tatra in EPSG:2180 over the layers' range, and Provinces in WGS 84 over a range typed,
                // where a width the server does not serve answers an error, which is refused, and the dialog stays open.
                .OnForm("ZWWMS_Import_Form", f => { Find<ComboBox>(f, "servers").SelectedIndex = 1; status.Add(Find<Label>(f, "status").Text + " " + Find<Button>(f, "Insert").Enabled); return true; })
                .OnForm("ZWWMS_Import_Form", Import(new[] { "silesia", "tatra" }, "2180", crsList: crsList))
                .OnForm("ZWWMS_Import_Form", Import(new[] { "provinces" }, "4326", new[] { 18, 49.5, 20, 50.5 }, "jpeg", "5000"))
                .OnForm("ZWWMS_Import_Form", f => { status.Add(Find<Label>(f, "status").Text); return Import(new[] { "provinces" }, "4326", new[] { 18, 49.5, 20, 50.5 }, "jpeg", "512")(f); });
            // The files already in the folder are counted, so that only this run's files are
            // checked.
            var before = Directory.Exists(Maps) ? Directory.GetFiles(Maps).Length : 0;
            var list = Path.Combine(CadHost.Session.BinDirectory, "Configuration", "WMSServers.cfg");
            var shipped = File.ReadAllText(list);
            // The appended line becomes the second entry of the list. The assertion expects that
            // connecting to it fails.
            File.AppendAllText(list, "http://127.0.0.1:1/wms\n");
            // Two runs. The first handles the failed server and the EPSG:2180 import. The second
            // handles the refused provinces map and then the accepted one.
            try { host.Run("WMS_Import", "WMS_Import"); }
            finally { File.WriteAllText(list, shipped); }

            Assert.Equal(new[] { "WGS 84 (EPSG:4326)", "Poland CS92 (EPSG:2180)" }, crsList.Take(2));
            Assert.Equal(new[] { "Failed to connect to the server http://127.0.0.1:1/wms False", "The map was refused; see the log." }, status);
            var maps = host.Entities<RasterImage>();
            Assert.Equal(2, maps.Count);
            var e = maps[0].GeomExtents;
            // The layers' range reprojected into EPSG:2180, in projected units, rounded to 3
            // decimals before comparing.
            Assert.Equal(new[] { 390650.674, 143248.854, 591124.894, 360316.105 }, new[] { e.MinPoint.X, e.MinPoint.Y, e.MaxPoint.X, e.MaxPoint.Y }.Select(v => Math.Round(v, 3)));
            e = maps[1].GeomExtents;
            // The typed WGS 84 range is used unchanged as the image's extents.
            Assert.Equal(new[] { 18, 49.5, 20, 50.5 }, new[] { e.MinPoint.X, e.MinPoint.Y, e.MaxPoint.X, e.MaxPoint.Y });
            Assert.All(maps, m => Assert.True(ZWMS.ZWMS_Map_Marker.IsMarked(m)));
            // One file per map, and its extension follows the chosen format: png, then jpeg.
            Assert.Equal(new[] { ".png", ".jpeg" }, maps.Select(m => Path.GetExtension(FileOf(m))));
            Assert.All(maps, m => Assert.Equal(Maps, Path.GetDirectoryName(FileOf(m))));
            using (var jpeg = new System.Drawing.Bitmap(FileOf(maps[1])))
                Assert.Equal(new[] { 512, 1024 }, new[] { jpeg.Width, jpeg.Height });
            // The refused answer left no file.
            Assert.Equal(before + 2, Directory.GetFiles(Maps).Length);
            // The map files are deleted so that later runs count a clean folder.
            maps.ForEach(m => File.Delete(FileOf(m)));
        }

        [Fact]
        public void J15_Erase_PurgesAWMSMapsDefinition_YesDeletesItsFile_NoKeepsIt_AnotherRasterAsksNothing()
        {
            MapServerFixture.Ensure();
            var host = new HostRun("ZWGeo.dll")
                .OnForm("ZWWMS_Import_Form", Import(new[] { "tatra" }, "4326", new[] { 0, 0, 10.0, 10 }))
                .OnForm("ZWWMS_Import_Form", Import(new[] { "tatra" }, "4326", new[] { 20, 0, 30.0, 10 }));
            host.Run("WMS_Import", "WMS_Import");
            var maps = host.Entities<RasterImage>();
            var files = maps.Select(FileOf).ToList();
            var defs = maps.Select(m => m.ImageDefId).ToList();
            // A raster that is no WMS map (as an OSM tile is).
            var tile = Path.Combine(Path.GetTempPath(), "12_1_1.png");
            using (var bmp = new System.Drawing.Bitmap(4, 4)) bmp.Save(tile);
            var db = host.Session.Document.Database;
            ObjectId tileDef;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                tileDef = new ZWLibrary.Raster(tile).Import(tr).ObjectId;
                // Placed over x 40 to 50 and y 0 to 10, so that ERASE 45,5 hits only this image.
                ZWLibrary.ZWDrawer.Add(new RasterImage { ImageDefId = tileDef, Orientation = new CoordinateSystem3d(new Point3d(40, 0, 0), Vector3d.XAxis * 10, Vector3d.YAxis * 10) }, tr);
                tr.Commit();
            }

            var answers = new List<string>();
            Func<string, Func<Form, bool>> answer = text => f => { answers.Add(text); f.Controls.OfType<Button>().Single(b => b.Text == text).PerformClick(); return true; };
            // Each erase of a map's only image shows one message box. The first is answered Yes
            // and the second No.
            host.OnForm("MessageBoxForm", answer("Yes")).OnForm("MessageBoxForm", answer("No")).Run("ERASE 5,5", "ERASE 25,5");
            Assert.Equal(new[] { "Yes", "No" }, answers);
            // Both definitions are erased whichever answer was given. Only the Yes answer also
            // deleted the file.
            Assert.All(defs, d => Assert.True(d.IsErased));
            Assert.False(File.Exists(files[0]));
            Assert.True(File.Exists(files[1]));

            // A handler is registered but never used: the count stays at 2. Erasing the unmarked
            // tile asks nothing and leaves its definition and its file in place.
            host.OnForm("MessageBoxForm", answer("No")).Run("ERASE 45,5");
            Assert.Equal(2, answers.Count);
            Assert.Empty(host.Entities<RasterImage>());
            Assert.False(tileDef.IsErased);
            Assert.True(File.Exists(tile));
            // The second map's file was kept by the No answer, so it is deleted here.
            File.Delete(files[1]);
        }

        [Fact]
        public void J15_Erase_OfOneOfTwoImagesOfAWMSMap_KeepsTheirDefinitionAndFile_TheLastOneAsks()
        {
            MapServerFixture.Ensure();
            var host = new HostRun("ZWGeo.dll").OnForm("ZWWMS_Import_Form", Import(new[] { "tatra" }, "4326", new[] { 0, 0, 10.0, 10 }));
            host.Run("WMS_Import");
            var map = host.Entities<RasterImage>().Single();
            var file = FileOf(map);
            // A copy of the map (as the host's COPY makes): the same definition, marked as a WMS map.
            using (var tr = map.Database.TransactionManager.StartTransaction())
            {
                // The copy shares the map's definition and lies over x 20 to 30.
                var copy = new RasterImage { ImageDefId = map.ImageDefId, Orientation = new CoordinateSystem3d(new Point3d(20, 0, 0), Vector3d.XAxis * 10, Vector3d.YAxis * 10) };
                ZWLibrary.ZWDrawer.Add(copy, tr);
                // Without the mark the copy would not count as one of the map's images.
                ZWMS.ZWMS_Map_Marker.Mark(copy, tr);
                tr.Commit();
            }

            int asked = 0;
            // Erasing the copy first leaves one image on the definition. There is no question, and
            // the definition survives.
            host.OnForm("MessageBoxForm", f => { asked++; f.Controls.OfType<Button>().Single(b => b.Text == "No").PerformClick(); return true; }).Run("ERASE 25,5");
            Assert.Equal(0, asked);
            Assert.False(map.ImageDefId.IsErased);
            // Erasing the last image asks once. The No answer keeps the file, but the definition
            // is erased.
            host.Run("ERASE 5,5");
            Assert.Equal(1, asked);
            Assert.True(map.ImageDefId.IsErased);
            Assert.True(File.Exists(file));
            File.Delete(file);
        }
    }
}
