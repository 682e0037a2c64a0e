// J11 (Gis_Import) through the CAD host stand-in, and what it rests on: reprojection, layers, labels, hatches,
// unreadable files. The shapefiles are written here with NetTopologySuite.IO.Esri.Shapefile.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CadHost;
using DotSpatial.Projections;
using GIS.Shp;
using NetTopologySuite.Features;
using NetTopologySuite.IO;
using TORSATOR;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Runtime;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests Gis_Import end to end through the host, then the importer and its decorators directly.
    /// Shapefiles are written to fresh temporary folders and results are read back from LIST output
    /// or from model space.
    /// </summary>
    public class ShpImportTests
    {
        /// <summary>
        /// An ESRI-style geographic WGS 84 definition written as a .prj, so points given as lon/lat
        /// read as degrees.
        /// </summary>
        const string WGS84 = "GEOGCS[\"GCS_WGS_1984\",DATUM[\"D_WGS_1984\",SPHEROID[\"WGS_1984\",6378137.0,298.257223563]],PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]]";
        /// <summary>
        /// Read from the plug-in's bin folder so the test uses the same CS92 definition the
        /// importer ships with; the file must exist there.
        /// </summary>
        static string CS92 => File.ReadAllText(Path.Combine(Session.BinDirectory, "Projections", "ETRF2000-PL CS92.prj"));

        // A shapefile (with a .prj unless prj is null) of features given as WKT and name/value pairs.
        static string Write(string name, string prj, params object[][] features)
        {
            // A new folder per call lets several tests write "parcels" or "wells" without
            // clashing; the folders are left behind.
            var dir = Path.Combine(Path.GetTempPath(), "shp" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var path = Path.Combine(dir, name + ".shp");
            NetTopologySuite.IO.Esri.Shapefile.WriteAllFeatures(features.Select(f =>
            {
                var attributes = new AttributesTable();
                // Element 0 of a feature is its WKT and the rest alternate name and value; e.g. {
                // "POINT(19 52)", "name", "Well 1", "depth", 12.5 } gives name="Well 1",
                // depth=12.5. An odd trailing name would index past the end.
                for (int i = 1; i < f.Length; i += 2)
                    attributes.Add((string)f[i], f[i + 1]);
                return (IFeature)new Feature(new WKTReader().Read((string)f[0]), attributes);
            }).ToList(), path, prj);
            return path;
        }

        // Sets the dialog's controls by name ("name=value": a list takes the item with that text, a check box
        // true/false), then presses Import, or Cancel without settings; seen gets the options it opened with.
        static Func<Form, bool> Dialog(List<SHP_Import_options> seen, params string[] settings)
        {
            // The action always returns true, so each queued dialog action handles exactly one
            // form.
            return form =>
            {
                // The options are captured before any control changes, so seen[n] holds what the
                // n-th dialog opened with.
                seen?.Add(((TorsaTor_Import_dlg)form).Options);
                // Splitting into at most two parts lets a value contain '=' and makes "layer=" set
                // an empty text.
                foreach (var s in settings.Select(s => s.Split(new[] { '=' }, 2)))
                {
                    var c = form.Controls.Find(s[0], true).Single();
                    if (c is CheckBox) ((CheckBox)c).Checked = s[1] == "true";
                    else if (c is NumericUpDown) ((NumericUpDown)c).Value = decimal.Parse(s[1], CultureInfo.InvariantCulture);
                    else if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDownList) ((ComboBox)c).SelectedIndex = ((ComboBox)c).FindStringExact(s[1]);
                    else c.Text = s[1];
                }
                HostRun.Press(form, settings.Length == 0 ? "cancel" : "import");
                return true;
            };
        }

        static string[] Listed(string output, params string[] types)
        {
            // The type name must be followed by a space, so a filter matches whole LIST type names
            // only.
            return output.Split('\n').Where(l => types.Any(t => l.StartsWith(t + " "))).ToArray();
        }

        [Fact]
        public void J11_GisImport_DrawsTheFeaturesWithTheirData_Reprojected_OnLayersByField_Labelled_Hatched_ZoomsToExtents()
        {
            // The first polygon is a plain square. The second has one hole, so it draws two
            // polylines and one hatch with two loops.
            var parcels = Write("parcels", CS92,
                new object[] { "POLYGON((500000 459300,500100 459300,500100 459400,500000 459400,500000 459300))", "name", "Oak wood", "use", "forest" },
                new object[] { "POLYGON((500100 459300,500250 459300,500250 459400,500100 459400,500100 459300),(500150 459330,500200 459330,500200 459370,500150 459370,500150 459330))", "name", "North field", "use", "field" });
            // A single WGS 84 point that the second dialog reprojects into CS92.
            var wells = Write("wells", WGS84, new object[] { "POINT(19 52)", "name", "Well 1", "depth", 12.5 });
            var seen = new List<SHP_Import_options>();
            var host = new HostRun("ZWGeo.dll")
                .OnForm("TorsaTor_Import_dlg", Dialog(seen, "path=" + parcels, "source=As in the file (.prj)", "target=As in the file (.prj)", "layer=use", "byField=true",
                    "randomColors=true", "labels=true", "labelField=name", "textHeight=5", "hatch=true", "pattern=CROSS", "hatchScale=2", "hatchColor=3"))
                .OnForm("TorsaTor_Import_dlg", Dialog(seen, "path=" + wells, "target=Poland CS92", "layer=name", "randomColors=false"))
                .OnForm("TorsaTor_Import_dlg", Dialog(seen));
            // The three Gis_Import calls consume the three queued dialog actions in order; the
            // third has no settings and cancels. LIST then prints everything drawn.
            var output = host.Run("Gis_Import", "Gis_Import", "Gis_Import", "LIST");

            // The polygons as they are in the file (rings outer first), each on its use's layer with its data, labelled inside, hatched.
            Assert.Equal(new[]
            {
                "Polyline layer=forest extents=(500000,459300,0)-(500100,459400,0) closed vertices (500000,459300) (500000,459400) (500100,459400) (500100,459300) xdata TORSATOR_GIS: \"parcels\" \"name\" \"Oak wood\" \"use\" \"forest\"",
                "Polyline layer=field extents=(500100,459300,0)-(500250,459400,0) closed vertices (500100,459300) (500100,459400) (500250,459400) (500250,459300) xdata TORSATOR_GIS: \"parcels\" \"name\" \"North field\" \"use\" \"field\"",
                "Polyline layer=field extents=(500150,459330,0)-(500200,459370,0) closed vertices (500150,459330) (500200,459330) (500200,459370) (500150,459370) xdata TORSATOR_GIS: \"parcels\" \"name\" \"North field\" \"use\" \"field\"",
                "DBText layer=forest extents=(500050,459350,0)-(500074,459355,0) at (500050,459350,0) height=5 \"Oak wood\"",
                "DBText layer=field extents=(500125,459350,0)-(500158,459355,0) at (500125,459350,0) height=5 \"North field\"",
                "Hatch layer=forest extents=(500000,459300,0)-(500100,459400,0) pattern=CROSS scale=2 color=3 loops=1",
                "Hatch layer=field extents=(500100,459300,0)-(500250,459400,0) pattern=CROSS scale=2 color=3 loops=2",
            }, Listed(output, "Polyline", "DBText", "Hatch").Where(l => !l.Contains("Well")));
            // New layers by field got random colours (the first import only); the view shows everything.
            Assert.NotEqual(new[] { "7", "7" }, new[] { "forest", "field" }.Select(l => output.Split('\n').Single(x => x.StartsWith("Layer \"" + l + "\"")).Split('=')[1]));
            // The second import turned random colours off, so its new layer keeps colour 7.
            Assert.Contains("Layer \"Well 1\" color=7", output);
            // The view frames the parcels' extents: x from 500000 to 500250 gives centre 500125
            // and width 250; y from 459300 to 459400 gives centre 459350 and height 100. The
            // reprojected well at y 459309.21 lies inside and does not widen them.
            Assert.Contains("View: center=(500125,459350) width=250 height=100", output);

            // The second dialog opened with the first import's options; the well went from WGS 84 to CS92; Cancel drew nothing.
            Assert.Equal(new object[] { parcels, SHP_Import_LayerOptions.LayeringMode.ByField, "use", true, "name", 5.0, true, "CROSS", 2.0, 3 },
                new object[] { seen[1].SelectedPath, seen[1].LayerOptions.Mode, seen[1].LayerOptions.Layer, seen[1].DrawLabels, seen[1].Labeling.Field, seen[1].Labeling.TextHeight,
                    seen[1].FillByHatches, seen[1].Hatching.Pattern, seen[1].Hatching.Scale, seen[1].Hatching.Color });
            // Only the well import drew a point.
            var well = host.Entities<DBPoint>().Single();
            Assert.Equal("Well 1", well.Layer);
            // 19°E maps to easting 500000 and 52°N to northing 459309.21 in CS92.
            Assert.Equal(500000, well.Position.X, 2);
            Assert.Equal(459309.21, well.Position.Y, 2);
            // The point's label sits exactly on the point.
            Assert.Equal(1, host.Entities<DBText>().Count(t => t.TextString == "Well 1" && t.Position.Equals(well.Position)));
            // The cancelled third dialog still counts as opened.
            Assert.Equal(3, seen.Count);
            // Three polylines, two parcel labels and two hatches, plus the well and its label,
            // make 9; Cancel added nothing.
            Assert.Equal(9, host.Entities<Entity>().Count);
        }

        // Imports through the importer and the decorators, as Gis_Import does after its dialog; the drawn shapes' entities.
        static List<Entity[]> Import(string path, SHP_Import_options options, out ErrorStatus status, params TorsaTorDecorator[] decorators)
        {
            // Evaluate runs only when Initialize succeeds; otherwise Drawn stays empty and the
            // status is handed back to the caller.
            var importer = new SHP_Importer(path) { Options = options };
            status = importer.Initialize();
            if (status == ErrorStatus.OK)
                importer.Evaluate();
            // Decorators run after the importer, over the shapes it drew, in the order they were
            // passed.
            var d = new TorsaTorDecorators(importer.Drawn);
            foreach (var decorator in decorators)
                d.Add(decorator);
            d.Evaluate();
            // Each inner array holds one shape's entities, read back in a fresh transaction on the
            // active document.
            using (var tr = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                return importer.Drawn.Select(s => s.Cast<ObjectId>().Select(id => (Entity)tr.GetObject(id, OpenMode.ForRead)).ToArray()).ToList();
        }

        [Fact]
        public void Reprojection_FromTheChosenSourceElseThePrj_ToTheTarget_NoneKeepsTheFileCoordinates_ATargetNeedsASource()
        {
            var host = new HostRun("ZWGeo.dll");
            // CS92 is EPSG:2180 here, as in the dialog's target list.
            var cs92 = ProjectionInfo.FromEpsgCode(2180);
            var wgs84 = ProjectionInfo.FromEpsgCode(4326);
            var lonLat = Write("wells", WGS84, new object[] { "POINT(19 52)", "name", "a" });
            var plain = Write("road", null, new object[] { "LINESTRING(500000 459309.21,500000 459420.5)", "name", "b" });
            ErrorStatus status;

            // No source is chosen, so the .prj's WGS 84 is used as the source.
            var p = (DBPoint)Import(lonLat, new SHP_Import_options { TargetCRS = cs92 }, out status)[0][0];
            Assert.Equal(new[] { 500000, 459309.21 }, new[] { Math.Round(p.Position.X, 2), Math.Round(p.Position.Y, 2) });
            // The line file has no .prj, so the chosen source applies. Going back to lon/lat,
            // 459309.21 gives 52 and 459420.5 gives 52.001, about 111 m further north, at 5
            // decimals.
            var line = (Polyline)Import(plain, new SHP_Import_options { SourceCRS = cs92, TargetCRS = wgs84 }, out status)[0][0];
            Assert.Equal(new[] { 19, 52, 19, 52.001 }, new[] { line.GetPoint2dAt(0).X, line.GetPoint2dAt(0).Y, line.GetPoint2dAt(1).X, line.GetPoint2dAt(1).Y }.Select(v => Math.Round(v, 5)));
            // Without a target nothing is reprojected, even though the .prj names WGS 84.
            p = (DBPoint)Import(lonLat, new SHP_Import_options(), out status)[0][0];
            Assert.Equal(new Point3d(19, 52, 0), p.Position);

            // A target with neither a chosen source nor a .prj draws nothing, returns InvalidInput
            // and prints why.
            Assert.Empty(Import(plain, new SHP_Import_options { TargetCRS = cs92 }, out status));
            Assert.Equal(ErrorStatus.InvalidInput, status);
            Assert.EndsWith("road.shp has no .prj: choose its coordinate system.", host.Output);
            // Three entities: the two points and the line from the successful imports.
            Assert.Equal(3, host.Entities<Entity>().Count);
        }

        [Fact]
        public void Layers_OneNamedLayer_OrOneLayerPerFieldValue_WithoutAValueTheCurrentLayer_LabelsOnTheShapesLayerAtThePointTheMiddleAndInsideThePolygon()
        {
            var host = new HostRun("ZWGeo.dll");
            // One labelling decorator is shared by all three imports; it labels by "kind" at
            // height 3.
            var labels = new SHP_Importer_LabelingDecorator(new SHP_Import_LabelingOptions { Field = "kind", TextHeight = 3 });
            ErrorStatus status;
            // The second point has an empty "kind", so it lands on the current layer "0".
            var points = Import(Write("points", null, new object[] { "POINT(1 2)", "kind", "well" }, new object[] { "POINT(5 6)", "kind", "" }), new SHP_Import_options(), out status,
                new SHP_Importer_ByFieldLayerDecorator("kind", false), labels);
            var lines = Import(Write("lines", null, new object[] { "LINESTRING(0 0,10 0,10 10,20 10,20 20)", "kind", "track" }), new SHP_Import_options(), out status,
                new SHP_Importer_LayerDecorator("roads"), labels);
            // A U-shaped parcel with a hole in its base: the label goes inside the polygon, not into the hole or the gap.
            var polygons = Import(Write("parcels", null, new object[] { "POLYGON((0 0,30 0,30 30,20 30,20 10,10 10,10 30,0 30,0 0),(2 2,28 2,28 8,2 8,2 2))", "kind", "field" }), new SHP_Import_options(), out status,
                new SHP_Importer_LayerDecorator("parcels"), labels);

            // The polygon contributes two polylines, outer ring and hole, both on "parcels".
            Assert.Equal(new[] { "well", "0", "roads", "parcels", "parcels" }, points.Concat(lines).Concat(polygons).SelectMany(s => s).Select(e => e.Layer));
            var texts = host.Entities<DBText>();
            // The line's label is at the midpoint of its length: the total is 40, so 20 along
            // lands on the vertex (10,10).
            Assert.Equal(new[] { "well|well|(1,2,0)", "roads|track|(10,10,0)" }, texts.Take(2).Select(t => t.Layer + "|" + t.TextString + "|" + t.Position));
            // Three texts, not four: the point with an empty "kind" gets no label.
            Assert.Equal(new[] { 3.0, 3, 3 }, texts.Select(t => t.Height));
            var inside = texts[2].Position;
            // The position is passed as the failure message so a wrong placement shows where the
            // label went.
            Assert.True(new NetTopologySuite.IO.WKTReader().Read("POLYGON((0 0,30 0,30 30,20 30,20 10,10 10,10 30,0 30,0 0),(2 2,28 2,28 8,2 8,2 2))")
                .Contains(new NetTopologySuite.Geometries.Point(inside.X, inside.Y)), inside.ToString());
            Assert.Equal("parcels", texts[2].Layer);
            var list = host.Run("LIST");
            // None of these layers was given a random colour, so each keeps colour 7.
            foreach (var l in new[] { "well", "roads", "parcels" })
                Assert.Contains("Layer \"" + l + "\" color=7\n", list);
        }

        [Fact]
        public void GisImport_HatchesOnlyPolygons_OneHatchAPolygonWithItsHoles_AndAFileThatCannotBeReadDrawsNothingAndSaysWhy()
        {
            // Two parts, the first with a hole, give two hatches with 2 and 1 loops and three
            // polylines.
            var multi = Write("parcels", null, new object[] { "MULTIPOLYGON(((0 0,10 0,10 10,0 10,0 0),(2 2,8 2,8 8,2 8,2 2)),((20 0,30 0,30 10,20 10,20 0)))", "name", "a" });
            var line = Write("roads", null, new object[] { "LINESTRING(0 0,10 10)", "name", "b" });
            var garbage = Path.Combine(Path.GetTempPath(), "garbage.shp");
            File.WriteAllText(garbage, "not a shapefile");
            var hatch = new[] { "source=As in the file (.prj)", "target=As in the file (.prj)", "layer=", "byField=false", "labels=false", "hatch=true", "pattern=ANSI31", "hatchScale=1", "hatchColor=256" };
            var host = new HostRun("ZWGeo.dll");
            // All three dialog actions are queued before a single Run, one per Gis_Import call.
            foreach (var file in new[] { multi, line, garbage })
                host.OnForm("TorsaTor_Import_dlg", Dialog(null, hatch.Concat(new[] { "path=" + file }).ToArray()));
            var output = host.Run("Gis_Import", "Gis_Import", "Gis_Import", "LIST");

            Assert.Equal(new[]
            {
                "Hatch layer=0 extents=(0,0,0)-(10,10,0) pattern=ANSI31 scale=1 color=256 loops=2",
                "Hatch layer=0 extents=(20,0,0)-(30,10,0) pattern=ANSI31 scale=1 color=256 loops=1",
            }, Listed(output, "Hatch"));
            // Three rings from the multipolygon plus the unhatched line make four polylines.
            Assert.Equal(4, Listed(output, "Polyline").Length);
            Assert.Empty(Listed(output, "DBPoint"));
            // Only the path and the colon are checked, not the reader's own message.
            Assert.Contains("Cannot read " + garbage + ": ", output);
        }
    }
}
