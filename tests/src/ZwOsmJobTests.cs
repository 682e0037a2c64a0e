// The ZW_OSM jobs (J1, J6, J7) run through the CAD host stand-in, and the tile cache they rest on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CadHost;
using Microsoft.Web.WebView2.WinForms;
using OSM.Leaflet;
using ZwSoft.ZwCAD.DatabaseServices;
using Xunit;

namespace Tests
{
    public class ZwOsmJobTests
    {
        const string View = "http://127.0.0.1:18080/#13/49.8225/19.0469";

        // Once the browser has opened (noting where), goes to the link, then presses Insert or closes the dialog.
        static Func<Form, bool> Browse(string link, bool insert, List<string> opened)
        {
            return form =>
            {
                var web = form.Controls.OfType<WebView2>().Single();
                if (web.CoreWebView2?.Source == null)
                    return false;
                opened.Add(web.CoreWebView2.Source);
                web.CoreWebView2.Navigate(link);
                if (insert) HostRun.Press(form, "Insert_btn"); else form.Close();
                return true;
            };
        }

        [Fact]
        public void J1_OpenStreetMap_InsertsTheTilesOfTheViewAtThePoint()
        {
            MapServerFixture.Ensure();
            var cache = Path.Combine(Session.BinDirectory, "OSM_Maps", "13");
            if (Directory.Exists(cache))
                Directory.Delete(cache, true);
            var opened = new List<string>();
            var host = new HostRun("ZW_OSM.dll")
                .OnForm("NanoBrowser_Form", Browse(View, true, opened))
                .OnForm("NanoBrowser_Form", Browse(View, false, opened))
                .OnForm("NanoBrowser_Form", Browse("http://127.0.0.1:18080/hot", true, opened));
            host.Run("OpenStreetMap", "100,200", "OpenStreetMap", "OpenStreetMap");

            // The 801x800 view at zoom 13 takes 5x5 tiles around (4529,2784), laid out row by row
            // from the insertion point; Cancel and a link without #zoom/lat/lon add nothing.
            var images = host.Entities<RasterImage>();
            Assert.Equal(25, images.Count);
            for (int i = 0; i < 5; i++)
                for (int j = 0; j < 5; j++)
                {
                    var img = images[i * 5 + j];
                    Assert.Equal("13_" + (4527 + j) + "_" + (2782 + i), img.Name);
                    Assert.Equal(100 + 10 * j, img.GeomExtents.MinPoint.X, 9);
                    Assert.Equal(200 - 10 * i, img.GeomExtents.MinPoint.Y, 9);
                    Assert.Equal(10, img.GeomExtents.MaxPoint.X - img.GeomExtents.MinPoint.X, 9);
                    Assert.True(File.Exists(Path.Combine(cache, img.Name + ".png")));
                }
            // The later runs open at the link last confirmed.
            Assert.Equal(new[] { View, View }, opened.Skip(1));
        }

        [Fact]
        public void J6_Test_OSM_PrintsEachTestsResult()
        {
            var output = new HostRun("ZW_OSM.dll").Run("Test_OSM");
            Assert.Contains("OSM_ZWTileCalculator_Test: passed", output);
            Assert.Contains("OSM_ZWTileCalculatorPosition_Test: passed", output);
            Assert.Contains("2 passed, 0 failed", output);
        }

        [Fact]
        public void J7_ZoomBielsko_CentresTheViewOnTheFixedExtents()
        {
            var output = new HostRun("ZW_OSM.dll").Run("ZoomBielsko", "LIST");
            Assert.Contains("View: center=(19.043051,49.820136) width=0.094006 height=0.044939", output);
        }

        [Fact]
        public void TilesRepo_CacheMissDownloads_HitReusesTheFile_FailedDownloadGivesNullTileFile()
        {
            MapServerFixture.Ensure();
            var repo = new TilesRepo(Path.Combine(Path.GetTempPath(), "tiles" + Guid.NewGuid().ToString("N")), MapServerFixture.Url + "/hot");
            var tile = new Tile(2264, 1392, 12);
            var miss = repo.Get(tile);
            Assert.Equal(tile, miss.Tile);
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(miss.Path).Take(4));

            File.WriteAllText(miss.Path, "cached");
            var hit = repo.Get(tile);
            Assert.Equal(miss.Path, hit.Path);
            Assert.Equal("cached", File.ReadAllText(hit.Path));

            // Outside the grid the server answers 404; nothing is left in the cache to hit later.
            var outside = new Tile(5000, 1392, 12);
            Assert.IsType<NullTileFile>(repo.Get(outside));
            Assert.False(File.Exists(repo.mapPath(outside)));
        }
    }
}
