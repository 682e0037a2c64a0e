// What the ZWGeo jobs rest on: GML reading, the GIS attribute data on entities, the GIS palette's content.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GIS.Utils;
using TORSATOR;
using TORSATOR.Services;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using Xunit;

namespace Tests
{
    public class ZwGeoRulesTests
    {
        // Imports the file into a fresh drawing; gives the entities as LIST shows them, and the log.
        static string[] Import(string path, bool inverted, out List<string> logged)
        {
            // The host is created before the import, and its LIST run afterwards reports what the
            // import put into the drawing.
            var host = new HostRun("ZWGeo.dll");
            var lines = new WmsRulesTests.Lines();
            var log = new GisImport_Log(lines, "");
            // With Inverted set, each coordinate pair is read with its axes swapped: features2.gml
            // expects its town at (49.82,19.04).
            new GML_Importer(ref log, true) { Path = path, Inverted = inverted }.Evaluate();
            logged = lines.All;
            // LIST lines other than DBPoint and Polyline are dropped, and the " extents=(..)-(..)"
            // span is cut out: the text before " extents=" is joined to the text after the ')'
            // that closes the second point. So "DBPoint layer=stops extents=(1,2)-(1,2) at
            // (1,2,0)" becomes "DBPoint layer=stops at (1,2,0)".
            return host.Run("LIST").Split('\n').Where(l => l.StartsWith("DBPoint") || l.StartsWith("Polyline"))
                .Select(l => l.Substring(0, l.IndexOf(" extents="))  + l.Substring(l.IndexOf(')', l.IndexOf(")-(") + 3) + 1)).ToArray();
        }

        [Theory]
        // GML 3.2 multi-geometries in nested collections, 3D coordinates.
        [InlineData("multi32.gml", false,
            "DBPoint layer=stops at (1,2,0) xdata TORSATOR_GIS: \"stops\" \"line\" 7|DBPoint layer=stops at (3,4,0) xdata TORSATOR_GIS: \"stops\" \"line\" 7|" +
            "Polyline layer=rivers vertices (0,0) (10,0) xdata TORSATOR_GIS: \"rivers\" \"name\" \"Biala\"|Polyline layer=rivers vertices (20,0) (30,10) xdata TORSATOR_GIS: \"rivers\" \"name\" \"Biala\"|" +
            "Polyline layer=rivers closed vertices (0,0) (4,0) (4,4) xdata TORSATOR_GIS: \"rivers\" \"name\" \"Wapienica\"|Polyline layer=rivers closed vertices (10,10) (14,10) (14,14) xdata TORSATOR_GIS: \"rivers\" \"name\" \"Wapienica\"")]
        // GML 2: gml:coord, gml:coordinates with its own separators, MultiPolygon, MultiLineString; swapped.
        // A text that would not read back as the same number (leading zeros, Infinity, NaN) stays text.
        [InlineData("features2.gml", true,
            "DBPoint layer=towns at (49.82,19.04,0) xdata TORSATOR_GIS: \"towns\" \"name\" \"Bielsko\" \"pop\" 170000 \"km\" 12.5 \"code\" \"007\" \"limit\" \"Infinity\" \"ratio\" \"NaN\"|" +
            "Polyline layer=forests closed vertices (0,0) (0,2.5) (2.5,2.5) xdata TORSATOR_GIS: \"forests\" \"kind\" \"mixed\"|" +
            "Polyline layer=paths vertices (5,0) (5,5) xdata TORSATOR_GIS: \"paths\" \"kind\" \"track\"")]
        public void GmlGeometriesAndAttributes(string file, bool inverted, string expected)
        {
            List<string> log;
            Assert.Equal(expected.Split('|'), Import(ZwGeoJobTests.Data(file), inverted, out log));
            // The last log line ends with the number of entities drawn, so it must equal the
            // number of expected rows: 6 for multi32.gml, 3 for features2.gml.
            Assert.Equal(expected.Split('|').Length, int.Parse(log.Last().Split(' ').Last()));
        }

        [Fact]
        public void AFileThatIsNotGml_OrHasABadCoordinate_DrawsNothing_AndTheLogSaysWhy()
        {
            var bad = Path.Combine(Path.GetTempPath(), "bad.gml");
            // The copy's "200 2x0" cannot be read as coordinates, so that feature's geometry is
            // malformed.
            File.WriteAllText(bad, File.ReadAllText(ZwGeoJobTests.Data("features32.gml")).Replace("150 250 200 250", "150 250 200 2x0"));
            // Each case pairs a file with text its last log line must contain; the empty text for
            // the bad copy leaves only the "Nothing drawn from " prefix checked.
            foreach (var c in new[] { new[] { "truncated.gml", "Unexpected end of file" }, new[] { "notgml.gml", "no GML features under <ExceptionReport>" }, new[] { bad, "" } })
            {
                List<string> log;
                Assert.Empty(Import(ZwGeoJobTests.Data(c[0]), false, out log));
                Assert.StartsWith("Nothing drawn from ", log.Last());
                Assert.Contains(c[1], log.Last());
            }
        }

        [Fact]
        public void AttributeData_WrittenAndReadBack_NumbersAsRealsTextAsStrings_NullForOtherEntities()
        {
            var db = new HostRun("ZWGeo.dll").Session.Document.Database;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                var gis = new DBPoint(Point3d.Origin);
                var plain = new DBPoint(Point3d.Origin);
                ms.AppendEntity(gis);
                ms.AppendEntity(plain);
                // The values mix a string, a double and text that looks like a number.
                new ShpEntity("roads", new Dictionary<string, object> { { "name", "Main" }, { "lanes", 2.0 }, { "code", "007" } }).Write(gis, tr);

                var back = ShpEntityFactory.Create(gis.ObjectId, tr);
                Assert.Equal("roads", back.Table);
                // Read back, the pairs keep their written order, 2.0 stays a double and "007"
                // stays a string.
                Assert.Equal(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>("name", "Main"), new KeyValuePair<string, object>("lanes", 2.0), new KeyValuePair<string, object>("code", "007") }, back.Values.ToArray());
                // The xdata holds the application name first, then the table name, then
                // alternating field names and values.
                Assert.Equal(new object[] { ShpEntity.AppName, "roads", "name", "Main", "lanes", 2.0, "code", "007" }, gis.GetXDataForApplication(ShpEntity.AppName).AsArray().Select(v => v.Value));
                // An entity without this application's xdata gives null rather than an empty
                // record.
                Assert.Null(ShpEntityFactory.Create(plain.ObjectId, tr));
            }
        }

        internal static string[] PaletteRows(Control palette)
        {
            var warning = palette.Controls.OfType<Label>().Single();
            // Single throws unless the palette holds exactly one Label and one ListView. A visible
            // label means a warning and yields that text as the only row; otherwise each item
            // gives "name=value" from its first two columns.
            return warning.Visible ? new[] { warning.Text } : palette.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + "=" + i.SubItems[1].Text).ToArray();
        }

        [Fact]
        public void GisPalette_ShowsTheSelectedEntitiesData_VariesWhereTheyDiffer_AWarningWithoutData_OrWithoutLicence()
        {
            var host = new HostRun("ZWGeo.dll").OnForm("DialogForm", ZwGeoJobTests.OpenFile(ZwGeoJobTests.Data("features32.gml")));
            host.Run("GML_Import", "Normal");
            // The palette is the first control on the first tab page.
            var palette = ZwGeoJobTests.Tabs.TabPages[0].Controls[0];
            var none = "The selection holds no GIS data.";
            Assert.Equal(new[] { none }, PaletteRows(palette));
            host.Run("SELECT 100,200");
            // One picked road shows its table and fields; 2 is shown as "2".
            Assert.Equal(new[] { "Table=roads", "name=Main street", "lanes=2" }, PaletteRows(palette));
            // The parcel's two rings share their data; with the road the values differ, and the road has no area.
            host.Run("SELECT", "120,180", "145,205", "");
            Assert.Equal(new[] { "Table=parcels", "name=Parcel 7", "area=2400" }, PaletteRows(palette));
            host.Run("SELECT", "120,180", "100,200", "");
            // With a parcel and a road selected, every row reads *Varies*. The rows cover the
            // union of both entities' fields, including a field only one of them has.
            Assert.Equal(new[] { "Table=*Varies*", "name=*Varies*", "area=*Varies*", "lanes=*Varies*" }, PaletteRows(palette));
            host.Run("SELECT 0,0");
            Assert.Equal(new[] { none }, PaletteRows(palette));

            host.Run("SELECT 100,200");
            // A palette built on an inactive licence shows the licence warning in place of the
            // selection's data.
            var unlicensed = new GisDataPalette(new NoLicence());
            unlicensed.Display(host.Session.Document);
            Assert.Equal(new[] { "The TorsaTor licence has expired." }, PaletteRows(unlicensed));
        }

        class NoLicence : License.ILicense
        {
            /// <summary>
            /// Reporting false is all the palette needs to take its unlicensed path.
            /// </summary>
            public override bool IsActive() { return false; }
        }
    }
}
