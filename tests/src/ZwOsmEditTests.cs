// The ZW_OSM tile editing jobs (J2 OSM_Fill, J3 OSM_ZoomTile, J4 OSM_Add, J5 grip drag) run through the
// CAD host stand-in on tiles that OpenStreetMap inserted, and the tile-grid rules they rest on.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Web.WebView2.WinForms;
using OSM.Leaflet;
using ZW_OSM.Leaflet;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using Xunit;

namespace Tests
{
    public class ZwOsmEditTests
    {
        // 5x5 tiles of zoom 12 from (2262,1390) at (0,0)-(10,10) to (2266,1394) at (40,-40)-(50,-30).
        const string Zoom12 = "http://127.0.0.1:18080/#12/49.81/19.04";
        static readonly Tile Origin12 = new Tile(2262, 1390, 12);

        // OpenStreetMap at the link, inserted at 0,0.
        static HostRun Map(string link)
        {
            MapServerFixture.Ensure();
            var host = new HostRun("ZW_OSM.dll").OnForm("NanoBrowser_Form", form =>
            {
                var web = form.Controls.OfType<WebView2>().Single();
                if (web.CoreWebView2?.Source == null)
                    return false;
                web.CoreWebView2.Navigate(link);
                HostRun.Press(form, "Insert_btn");
                return true;
            });
            host.Run("OpenStreetMap", "0,0");
            return host;
        }

        static List<string> Names(HostRun host) => host.Entities<RasterImage>().Select(i => i.Name).ToList();

        // The names of the tiles the lines add to the drawing, in drawing order.
        static List<string> Added(HostRun host, params string[] lines)
        {
            int before = Names(host).Count;
            host.Run(lines);
            return Names(host).Skip(before).ToList();
        }

        // Every tile sits where its numbers put it on the grid of the tile at (0,0)-(10,10): x to the
        // right, y downward, each zoom level deeper at half the size.
        static void OnGrid(HostRun host, Tile origin)
        {
            foreach (var img in host.Entities<RasterImage>())
            {
                var t = TilePathGenerator.Encode(img.Name);
                double k = Math.Pow(2, t.Zoom - origin.Zoom), s = 10 / k;
                var e = img.GeomExtents;
                Assert.Equal((t.X - origin.X * k) * s, e.MinPoint.X, 9);
                Assert.Equal(10 - (t.Y - origin.Y * k + 1) * s, e.MinPoint.Y, 9);
                Assert.Equal(s, e.MaxPoint.X - e.MinPoint.X, 9);
            }
        }

        [Fact]
        public void J2_OSM_Fill_FillsTheAreaOnThePickedTilesGrid()
        {
            var host = Map(Zoom12);
            // Corners (55,5) and (75,-25) lie in columns 2267..2269 and rows 1390..1393.
            Assert.Equal(from x in Enumerable.Range(2267, 3) from y in new[] { 1393, 1392, 1391, 1390 } select "12_" + x + "_" + y,
                Added(host, "OSM_Fill", "25,-15", "55,5", "75,-25"));
            // The keyword, then an entity whose extents are the area.
            Assert.Equal(new[] { "12_2269_1393" }, Added(host, "OSM_Fill", "25,-15", "Entity", "75,-25"));
            OnGrid(host, Origin12);
        }

        [Fact]
        public void OSM_Fill_RejectsANonTile_CancelDrawsNothing()
        {
            var host = Map(Zoom12);
            var db = host.Session.Document.Database;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var block = new BlockTableRecord { Name = "B" };
                ((BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForWrite)).Add(block);
                ((BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite)).AppendEntity(new BlockReference(new Point3d(100, 100, 0), block.ObjectId));
                tr.Commit();
            }
            var output = host.Run("OSM_Fill", "100,100", "25,-15", "55,5", "", "OSM_Fill", "");
            Assert.Contains("Select a map tile: 100,100\nThat is not a map tile.\nSelect a map tile: 25,-15", output);
            Assert.Equal(25, Names(host).Count);
        }

        [Fact]
        public void OSM_Fill_LeavesOutATileThatCannotBeDownloaded()
        {
            // At zoom 3 the view reaches past the grid's right edge: columns 5..7, rows 2..6 are drawn.
            var host = Map("http://127.0.0.1:18080/#3/0/170");
            // Row 1 over columns 6..8: there is no column 8, and the tiles before it stay where they belong.
            Assert.Equal(new[] { "3_6_1", "3_7_1" }, Added(host, "OSM_Fill", "25,5", "12,12", "35,18"));
            OnGrid(host, new Tile(5, 2, 3));
        }

        [Fact]
        public void J3_OSM_ZoomTile_PutsTheFourTilesOfTheNextZoomOverThePickedOne()
        {
            var host = Map(Zoom12);
            Assert.Equal(new[] { "13_4528_2784", "13_4528_2785", "13_4529_2784", "13_4529_2785" },
                Added(host, "OSM_ZoomTile", "25,-15").OrderBy(n => n));
            OnGrid(host, Origin12);
        }

        [Fact]
        public void J4_OSM_Add_AddsTheNeighbourAcrossThePickedEdge_NeverTwice()
        {
            var host = Map(Zoom12);
            // Round 1: below the bottom left tile, right of (2266,1393). Round 2: that edge again, and
            // two selected tiles facing each other; then cancel.
            var added = Added(host, "OSM_Add", "5,-39", "49,-25", "", "49,-25", "15,-31", "15,-29", "", "");
            Assert.Equal(new[] { "12_2262_1395", "12_2267_1393" }, added);
            OnGrid(host, Origin12);
        }

        [Fact]
        public void OSM_Add_WindowAddsTheSideAndCornerNeighboursWhoseCornersItCovers()
        {
            var host = Map(Zoom12);
            // Over the right edge of (2266,1392): the right, right-above and right-below tiles.
            Assert.Equal(new[] { "12_2267_1391", "12_2267_1392", "12_2267_1393" },
                Added(host, "OSM_Add", "C 45,-22 55,-8", "", "").OrderBy(n => n));
            // Over the bottom left corner of (2262,1394) only: the tile diagonally beyond it.
            Assert.Equal(new[] { "12_2261_1395" }, Added(host, "OSM_Add", "C -5,-45 5,-35", "", ""));
            // Around the top left tile: its five neighbours that are not in the drawing yet.
            Assert.Equal(new[] { "12_2261_1389", "12_2261_1390", "12_2261_1391", "12_2262_1389", "12_2263_1389" },
                Added(host, "OSM_Add", "C -1,-1 11,11", "", "").OrderBy(n => n));
            OnGrid(host, Origin12);
        }

        [Fact]
        public void OSM_Add_AFailingRoundLeavesNothingOfIt()
        {
            // At zoom 3 the view reaches past the grid's left edge: columns 0..2, rows 2..6 are drawn,
            // (0,2) at (20,0)-(30,10).
            var host = Map("http://127.0.0.1:18080/#3/0/-170");
            Assert.Equal(15, Names(host).Count);
            // Below (2,6) would be added, but left of (0,4) there is no tile: the round adds nothing.
            Assert.Empty(Added(host, "OSM_Add", "45,-39.5", "20.5,-15", ""));
            // Around (0,6): the tiles below it are added where they belong, the missing ones left out.
            Assert.Equal(new[] { "3_0_7", "3_1_7" }, Added(host, "OSM_Add", "C 19,-41 31,-29", "", "").OrderBy(n => n));
            OnGrid(host, new Tile(-2, 2, 3));
        }

        [Fact]
        public void J5_GripDrag_AddsTheNeighbourAcrossThatEdge()
        {
            var host = Map(Zoom12);
            Assert.Equal(new[] { "12_2262_1395" }, Added(host, "GRIP 5,-40 0,-5"));
            OnGrid(host, Origin12);
        }

        [Fact]
        public void J5_GripDrag_OnATileOfGridColumnZero()
        {
            // (0,2) at (20,0)-(30,10) of the zoom 3 map: its top grip adds (0,1) above it.
            var host = Map("http://127.0.0.1:18080/#3/0/-170");
            Assert.Equal(new[] { "3_0_1" }, Added(host, "GRIP 25,10 0,5"));
            OnGrid(host, new Tile(-2, 2, 3));
        }

        [Fact]
        public void GripDrag_AddsNothingPastTheGridsEdge()
        {
            var host = Map("http://127.0.0.1:18080/#3/0/170");
            // Right of (7,3) at (20,-10)-(30,0) there is no tile.
            Assert.DoesNotContain("Exception", host.Run("GRIP 29.9,-5 5,0"));
            Assert.Equal(15, Names(host).Count);
        }

        [Fact]
        public void TileCalculator_GridPositionFromAnOffset()
        {
            // On a half-size tile at (20,-20): a point right and below falls one tile right, two down.
            var tile = new Tile(2264, 1392, 12);
            var min = new Point3d(20, -20, 0);
            Assert.Equal(new Tile(4528, 2787, 13), ZWTileCalculator.CalculateTile(new Tile(4528, 2785, 13), min, new Point3d(21, -29, 0), 5));
            Assert.Equal(new Point3d(20, -30, 0), ZWTileCalculator.Position(tile, min, new Point3d(21, -29, 0), 5));
        }

        [Fact]
        public void NeighbourAndZoomInNumbering()
        {
            var t = new Tile(2264, 1392, 12);
            Assert.Equal(new[] { new Tile(2264, 1391, 12), new Tile(2264, 1393, 12), new Tile(2263, 1392, 12), new Tile(2265, 1392, 12),
                                 new Tile(2263, 1391, 12), new Tile(2265, 1391, 12), new Tile(2263, 1393, 12), new Tile(2265, 1393, 12) },
                new[] { t.NextAbove(), t.NextBelow(), t.NextLeft(), t.NextRigth(), t.NextLeftTop(), t.NextRightTop(), t.NextLeftBottom(), t.NextRightBottom() });
            Assert.Equal(new Tile(4528, 2784, 13), TilesCalculator.ZoomedInUpperLeft(t));
        }

        // On a half-size tile at (20,-20)-(25,-15): the edge nearest the point, and where the
        // neighbour across it goes.
        [Theory]
        [InlineData(24.5, -17, "Right", 25, -20)]
        [InlineData(20.5, -18, "Left", 15, -20)]
        [InlineData(22, -15.5, "Top", 20, -15)]
        [InlineData(23, -19.5, "Bottom", 20, -25)]
        public void NearestEdgeAndTheNeighboursPlace(double x, double y, string edge, double nx, double ny)
        {
            var tile = new ZW_Leaflet_Tile(new RasterImage { Orientation = new CoordinateSystem3d(new Point3d(20, -20, 0), new Vector3d(5, 0, 0), new Vector3d(0, 5, 0)) });
            var p = new Point3d(x, y, 0);
            Assert.Equal(edge, tile.Edge(p).ToString());
            Assert.Equal(new Point3d(nx, ny, 0), tile.NextPosition(p));
        }
    }
}
