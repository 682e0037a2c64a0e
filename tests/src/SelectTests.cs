// The attribute and area selections (J16, J17) through the CAD host stand-in, on GIS entities that the GML import
// draws from data/select.gml; then the query's operators and quoting, and what bounds an area.
using System;
using System.Linq;
using System.Windows.Forms;
using TORSATOR.Services;
using ZwSoft.ZwCAD.DatabaseServices;
using Xunit;

namespace Tests
{
    public class SelectTests
    {
        static HostRun Imported()
        {
            var host = new HostRun("ZWGeo.dll").OnForm("DialogForm", ZwGeoJobTests.OpenFile(ZwGeoJobTests.Data("select.gml")));
            host.Run("GML_Import", "Normal");
            return host;
        }

        // The names of the entities in the pick-first set, in ordinal order.
        static string[] Selected(HostRun host)
        {
            var ss = host.Session.Document.Editor.SelectImplied();
            using (var tr = host.Session.Document.Database.TransactionManager.StartTransaction())
                return (ss.Value?.GetObjectIds() ?? new ObjectId[0]).Select(id => (string)ShpEntityFactory.Create(id, tr).Values["name"]).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        static ComboBox Box(Form f, string name) => (ComboBox)f.Controls.Find(name, true).Single();
        static string[] Items(Form f, string name) => Box(f, name).Items.Cast<string>().ToArray();

        // Runs TorsaTor_Select choosing the table, field, operator and value (then lets seen look at the dialog) and
        // presses the button; returns what it and LIST printed.
        static string Select(HostRun host, string table, string field, string op, string value, string button = "ok", Action<Form> seen = null)
        {
            return host.OnForm("Shp_Select_dlg", f =>
            {
                Box(f, "tables").SelectedItem = table;
                Box(f, "fields").SelectedItem = field;
                Box(f, "operators").SelectedItem = op;
                Box(f, "value").Text = value;
                seen?.Invoke(f);
                HostRun.Press(f, button);
                return true;
            }).Run("TorsaTor_Select", "LIST");
        }

        [Fact]
        public void J16_TorsaTor_Select_PrintsTheQuery_AndSelectsTheMatchingEntities_CancelOrNoMatchSelectsNothing()
        {
            var host = Imported();
            string[] tables = null, fields = null;
            var output = Select(host, "wells", "depth", ">=", "10", seen: f => { tables = Items(f, "tables"); fields = Items(f, "fields"); });
            Assert.Equal(new[] { "districts", "roads", "wells" }, tables);
            Assert.Equal(new[] { "name", "depth" }, fields);
            Assert.Contains("\n[depth] >= 10\n", output);
            Assert.Equal(new[] { "New well", "Old well" }, Selected(host));
            Assert.Equal(2, output.Split('\n').Count(l => l.StartsWith("DBPoint layer=wells") && l.EndsWith(" selected")));

            Select(host, "wells", "depth", ">=", "10", "cancel");
            Assert.Empty(Selected(host));
            Select(host, "roads", "name", "=", "Side street");
            Assert.Empty(Selected(host));
        }

        [Fact]
        public void J17_TorsaTor_Select_ByArea_SelectsTheGisEntitiesInsideTheClosedEntity_PreselectedOrPicked()
        {
            var host = Imported();
            // A well on the edge counts; the road that crosses it, the well outside and the district itself do not.
            var inside = new[] { "Edge well", "Main street", "O'Neil's well", "Old well" };
            host.Run("SELECT 5,95", "TorsaTor_Select_ByArea");
            Assert.Equal(inside, Selected(host));
            host.Run("SELECT 500,500", "TorsaTor_Select_ByArea", "5,95");
            Assert.Equal(inside, Selected(host));
        }

        [Fact]
        public void Query_QuotesText_WritesNumbersInvariant_NumberFieldsTakeOnlyNumbers()
        {
            var host = Imported();
            foreach (var c in new[]
            {
                new[] { "name", "=", "O'Neil's well", "[name] = 'O''Neil''s well'", "O'Neil's well" },
                new[] { "depth", ">=", "1.25e1", "[depth] >= 12.5", "New well|Old well" },
            })
            {
                Assert.Contains("\n" + c[3] + "\n", Select(host, "wells", c[0], c[1], c[2]));
                Assert.Equal(c[4].Split('|'), Selected(host));
            }

            // A number field offers no LIKE, and OK waits for a number.
            string[] operators = null;
            bool okForText = true;
            Select(host, "wells", "depth", "=", "deep", "cancel", f => { operators = Items(f, "operators"); okForText = f.Controls.Find("ok", true).Single().Enabled; });
            Assert.Equal(new[] { "=", "<>", "<", "<=", ">", ">=" }, operators);
            Assert.False(okForText);
        }

        [Fact]
        public void SelectByArea_AnOpenLineOrSeveralEntitiesBoundNoArea_TheSelectionStays()
        {
            var host = Imported();
            var output = host.Run("SELECT 500,500", "TorsaTor_Select_ByArea", "50,10", "SELECT C 0,0 100,100", "TorsaTor_Select_ByArea");
            Assert.Equal(2, output.Split('\n').Count(l => l == "The area must be one closed polyline."));
            Assert.Equal(6, Selected(host).Length);
        }
    }
}
