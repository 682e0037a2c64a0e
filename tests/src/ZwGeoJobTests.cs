// The ZWGeo start jobs (J9, J10, J12) run through the CAD host stand-in as zwcad.exe runs them.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CadHost;
using ZwSoft.ZwCAD.DatabaseServices;
using Xunit;

namespace Tests
{
    public class ZwGeoJobTests
    {
        /// <summary>
        /// Paths to the test data files kept next to the host's binaries.
        /// </summary>
        public static string Data(string file) => Path.Combine(Session.BinDirectory, "TestData", file);

        // The palette set's window and its palettes (tabs).
        public static Form Palettes => Application.OpenForms.Cast<Form>().Single(f => f.Text == "TorsaTor");
        public static TabControl Tabs => Palettes.Controls.OfType<TabControl>().Single();

        /// <summary>
        /// Flattens a control tree depth-first, each control before its children. The root itself
        /// is not included.
        /// </summary>
        static Control[] All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x))).ToArray();

        // The open-file dialog: types the path and presses Open, or presses Cancel when the path is null.
        public static Func<Form, bool> OpenFile(string path)
        {
            return form =>
            {
                if (path != null)
                    All(form).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                // A null path presses Cancel without typing anything.
                All(form).OfType<Button>().First(b => b.Text == (path == null ? "Cancel" : "Open")).PerformClick();
                return true;
            };
        }

        [Fact]
        public void J9_LoadingZWGeo_OpensThePaletteSetWithItsPalettes_AndSetsTheEraseReactor()
        {
            var host = new HostRun("ZWGeo.dll");
            Assert.True(Palettes.Visible);
            Assert.Equal(new[] { "GIS data", "GML" }, Tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            // Reads the database's private ObjectErased delegate by reflection. Exactly one
            // handler is expected, declared in EraseMaps_Reactor.
            var erased = (Delegate)typeof(Database).GetField("ObjectErased", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(host.Session.Document.Database);
            Assert.Equal("EraseMaps_Reactor", erased.GetInvocationList().Single().Method.DeclaringType.Name);
        }

        [Fact]
        public void J10_TorsaTor_Panel_ShowsThePaletteSetAgainAfterItWasClosed()
        {
            var host = new HostRun("ZWGeo.dll");
            // After Close the form is still found among the open forms but is hidden. The command
            // shows it again.
            Palettes.Close();
            Assert.False(Palettes.Visible);
            host.Run("TorsaTor_Panel");
            Assert.True(Palettes.Visible);
        }

        [Fact]
        public void J12_GML_Import_DrawsTheFeaturesWithTheirData_ALayerPerType_SwappedWhenInverted_ZoomsToExtents()
        {
            var log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Szansa", "TorsaTor", "2025", "GMLImport.log");
            // Counts the lines already in the log, so that only this run's lines are compared at
            // the end.
            var logged = File.Exists(log) ? File.ReadAllLines(log).Length : 0;
            var file = Data("features32.gml");
            // Four file dialogs for four imports. The third is cancelled, and the fourth is
            // cancelled later at the prompt by "*Cancel*".
            var host = new HostRun("ZWGeo.dll").OnForm("DialogForm", OpenFile(file)).OnForm("DialogForm", OpenFile(file))
                .OnForm("DialogForm", OpenFile(null)).OnForm("DialogForm", OpenFile(file));
            // "Normal" and "Inverted" answer the prompt of the first two imports. LIST prints
            // every entity drawn.
            var output = host.Run("GML_Import", "Normal", "GML_Import", "Inverted", "GML_Import", "GML_Import", "*Cancel*", "LIST");

            // A point, a line and a polygon with a hole, each on its type's layer with its data; then the same swapped.
            // Cancel in the file dialog and at the prompt draws nothing.
            var lines = output.Split('\n').Where(l => l.StartsWith("DBPoint") || l.StartsWith("Polyline")).ToArray();
            Assert.Equal(new[]
            {
                "DBPoint layer=wells extents=(100,200,0)-(100,200,0) at (100,200,0) xdata TORSATOR_GIS: \"wells\" \"name\" \"Old well\" \"depth\" 12.5",
                "Polyline layer=roads extents=(100,200,0)-(200,250,0) vertices (100,200) (150,250) (200,250) xdata TORSATOR_GIS: \"roads\" \"name\" \"Main street\" \"lanes\" 2",
                "Polyline layer=parcels extents=(120,180,0)-(170,230,0) closed vertices (120,180) (170,180) (170,230) (120,230) xdata TORSATOR_GIS: \"parcels\" \"name\" \"Parcel 7\" \"area\" 2400",
                "Polyline layer=parcels extents=(140,200,0)-(150,210,0) closed vertices (140,200) (150,200) (150,210) xdata TORSATOR_GIS: \"parcels\" \"name\" \"Parcel 7\" \"area\" 2400",
                "DBPoint layer=wells extents=(200,100,0)-(200,100,0) at (200,100,0) xdata TORSATOR_GIS: \"wells\" \"name\" \"Old well\" \"depth\" 12.5",
                "Polyline layer=roads extents=(200,100,0)-(250,200,0) vertices (200,100) (250,150) (250,200) xdata TORSATOR_GIS: \"roads\" \"name\" \"Main street\" \"lanes\" 2",
                "Polyline layer=parcels extents=(180,120,0)-(230,170,0) closed vertices (180,120) (180,170) (230,170) (230,120) xdata TORSATOR_GIS: \"parcels\" \"name\" \"Parcel 7\" \"area\" 2400",
                "Polyline layer=parcels extents=(200,140,0)-(210,150,0) closed vertices (200,140) (200,150) (210,150) xdata TORSATOR_GIS: \"parcels\" \"name\" \"Parcel 7\" \"area\" 2400",
            }, lines);
            // Both draws together span x and y from 100 to 250, so the view is centred at
            // (175,175) with a width and height of 150.
            Assert.Contains("View: center=(175,175) width=150 height=150", output);
            using (var tr = host.Session.Document.Database.TransactionManager.StartTransaction())
            {
                var layers = (LayerTable)tr.GetObject(host.Session.Document.Database.LayerTableId, OpenMode.ForRead);
                // Each feature type got a layer of its own name.
                Assert.True(new[] { "wells", "roads", "parcels" }.All(layers.Has));
            }
            Assert.Equal(new[]
            {
                "GML_Import: Reading " + file, "GML_Import: wells (1), roads (1), parcels (1)", "GML_Import: Features read: 3", "GML_Import: Entities drawn: 4",
                "GML_Import: Reading " + file + " (X and Y swapped)", "GML_Import: wells (1), roads (1), parcels (1)", "GML_Import: Features read: 3", "GML_Import: Entities drawn: 4",
            }, File.ReadAllLines(log).Skip(logged).Select(l => l.Substring(20)));
        }
    }
}
