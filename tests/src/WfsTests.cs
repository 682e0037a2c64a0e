// J13 WFS_Import through the CAD host stand-in against the map server stand-in, and the WFS model it rests on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using DotSpatial.Projections;
using WFS;
using ZwSoft.ZwCAD.DatabaseServices;
using Xunit;

namespace Tests
{
    public class WfsTests
    {
        /// <summary>
        /// The dialog name that every OnForm handler in this class is registered for.
        /// </summary>
        const string Dlg = "ZWWFS_Import_Form";
        /// <summary>
        /// Searches the whole control tree of the form, nested containers included. Single throws
        /// when no control or more than one control has that name, so a renamed control fails the
        /// test at once.
        /// </summary>
        static Control C(Form f, string name) => f.Controls.Find(name, true).Single();
        static string Status(Form f) => C(f, "status").Text;
        /// <summary>
        /// The returned handler does nothing and returns false while the status label does not yet
        /// end with the given text. Once it does, the handler runs the action and returns true.
        /// </summary>
        static Func<Form, bool> When(string status, Action<Form> act) => f => { if (!Status(f).EndsWith(status)) return false; act(f); return true; };
        /// <summary>
        /// ListView.Items[string] looks the row up by its Name, which is the feature type here, so
        /// "demo:cities" ticks the Cities row.
        /// </summary>
        static void Tick(Form f, string type) => ((ListView)C(f, "data")).Items[type].Checked = true;

        [Fact]
        public void J13_WFS_Import_RefusesNoTypeOrRange_DrawsTheFeaturesInside_InvertedForUrnAxes()
        {
            MapServerFixture.Ensure();
            // With no active CRS the server's list is offered, its default first, then EPSG:2180.
            ZW_CRS.ActiveCRS.CRS = null;
            // Collects, in order, the statuses and field values that the assertion after the run
            // compares as one sequence.
            var seen = new List<string>();
            var host = new HostRun("ZWGeo.dll");
            host.OnForm(Dlg, f =>
                {
                    ((ComboBox)C(f, "servers")).SelectedIndex = 0;
                    // Nothing is ticked yet, so this Insert must be refused with "Tick at least
                    // one item of the data."
                    HostRun.Press(f, "Insert");
                    seen.Add(Status(f));
                    var crs = (ComboBox)C(f, "crs");
                    // Each row is recorded as its Name, "=", and its first sub-item, for example
                    // "demo:cities=Cities". Then come the first two CRS entries and the four range
                    // boxes range0 to range3, which are expected to hold 14.55, 49.17, 21.95 and
                    // 54.36.
                    seen.AddRange(((ListView)C(f, "data")).Items.Cast<ListViewItem>().Select(i => i.Name + "=" + i.SubItems[1].Text).Concat(crs.Items.Cast<string>().Take(2)).Concat(Enumerable.Range(0, 4).Select(i => C(f, "range" + i).Text)));
                    Tick(f, "demo:cities");
                    Tick(f, "demo:rivers");
                    var x = C(f, "range0").Text;
                    // An empty box leaves only three numbers, so this Insert is refused with
                    // "Enter the range as four numbers.". The value saved in x is put back before
                    // the Insert that is meant to succeed.
                    C(f, "range0").Text = "";
                    HostRun.Press(f, "Insert");
                    seen.Add(Status(f));
                    C(f, "range0").Text = x;
                    HostRun.Press(f, "Insert");
                    return true;
                })
                .OnForm(Dlg, When("log.", f =>
                {
                    // This handler runs once the first download has ended with a status ending in
                    // "log.". The plain request is expected to have drawn nothing, which is
                    // recorded as "drawn 0".
                    seen.Add("drawn " + host.Entities<Entity>().Count);
                    // The dialog has exactly one check box inside a group box, and Single enforces
                    // that. Ticking it sends the request again with the axes inverted, which gives
                    // the second GetFeature line asserted below.
                    f.Controls.OfType<GroupBox>().SelectMany(g => g.Controls.OfType<CheckBox>()).Single().Checked = true;
                    HostRun.Press(f, "Insert");
                }))
                .OnForm(Dlg, When("log.", f => f.Close()));
            host.Run("WFS_Import");

            // The expected order follows the first handler: the refusal, the three rows, the two
            // CRS entries, the four range values, the range refusal, and then the entity count
            // from the second handler.
            Assert.Equal(new[] { "Tick at least one item of the data.", "demo:cities=Cities", "demo:rivers=Rivers", "demo:parks=National parks", "WGS 84 (EPSG:4326)", "Poland CS92 (EPSG:2180)", "14.55", "49.17", "21.95", "54.36", "Enter the range as four numbers.", "drawn 0" }, seen);
            var log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Szansa", "TorsaTor", "2025", "WFSImport.log");
            // Reverse followed by Take(2) yields the newest request first. Each line is cut from
            // its '?' onward, so it compares with q plus a box.
            var requests = File.ReadLines(log).Where(l => l.Contains(": ?SERVICE=WFS")).Reverse().Take(2).Select(l => l.Substring(l.IndexOf('?')));
            // Both requests share this prefix and differ only in the order of the BBOX corners.
            // The newest request, the inverted one, puts 49.17 first; the plain one puts 14.55
            // first.
            var q = "?SERVICE=WFS&REQUEST=GetFeature&VERSION=2.0.0&TYPENAMES=demo:cities,demo:rivers&TYPENAME=demo:cities,demo:rivers&SRSNAME=urn:ogc:def:crs:EPSG::4326&BBOX=";
            Assert.Equal(new[] { q + "49.170000,14.550000,54.360000,21.950000,urn:ogc:def:crs:EPSG::4326", q + "14.550000,49.170000,21.950000,54.360000,urn:ogc:def:crs:EPSG::4326" }, requests);
            // Plain, the urn's latitude-first box held nothing; inverted, all 7 cities and 3 rivers, X and Y swapped back.
            var points = host.Entities<DBPoint>();
            // Only the second, inverted download drew anything: 7 points and 3 polylines on the
            // rivers layer.
            Assert.Equal(new[] { 7, 3 }, new[] { points.Count, host.Entities<Polyline>().Count(p => p.Layer == "rivers") });
            using (var tr = points[0].Database.TransactionManager.StartTransaction())
            {
                // Reads back the table and field values attached to the first point, inside a read
                // transaction that is never committed.
                var data = TORSATOR.Services.ShpEntityFactory.Create(points[0].ObjectId, tr);
                // X is 21.0122 and Y is 52.2297, so the longitude ends up in X even though the
                // request put the latitude first.
                Assert.Equal(new object[] { 21.0122, 52.2297, "cities", "Warszawa", 1863056.0 }, new[] { points[0].Position.X, points[0].Position.Y, data.Table, data.Values["name"], data.Values["population"] });
            }
        }

        // A server that passes the stand-in's answers on, holding the rest of a GetFeature answer back for 3 s after its first 100 bytes.
        static string StallingServer()
        {
            // Port 0 lets the system choose a free loopback port, which is read back when the URL
            // is built below.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task.Run(() =>
            {
                // Serves one connection at a time, in order, on a background task that is never
                // stopped.
                while (true)
                {
                    var s = listener.AcceptTcpClient().GetStream();
                    // The second token of the HTTP request line is the path with its query, such
                    // as "/wfs?SERVICE=WFS&...". It is fetched as-is from the fixture server.
                    var query = new StreamReader(s).ReadLine().Split(' ')[1];
                    var body = new WebClient().DownloadData(MapServerFixture.Url + query);
                    // Content-Length announces the whole body, so the client keeps waiting through
                    // the pause for the remaining bytes.
                    var head = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\n\r\n");
                    s.Write(head, 0, head.Length);
                    // A body shorter than 100 bytes would make this Write, or the next one, throw.
                    s.Write(body, 0, 100);
                    // Only GetFeature answers stall. The capability answers pass straight through,
                    // so the dialog can fill its lists before the download starts.
                    if (query.Contains("GetFeature")) System.Threading.Thread.Sleep(3000);
                    s.Write(body, 100, body.Length - 100);
                }
            });
            return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/wfs";
        }

        [Fact]
        public void J13_CancelDuringADownload_StopsIt_DrawsNothing()
        {
            MapServerFixture.Ensure();
            var conf = Path.Combine(CadHost.Session.BinDirectory, "Configuration");
            // The shipped server list and the cache index are read first, so that the finally
            // block can write them back whatever the test does.
            string list = Path.Combine(conf, "WFSServers.cfg"), shipped = File.ReadAllText(list), cache = File.ReadAllText(Path.Combine(conf, "Configurations.cfg"));
            // The list now holds only the stalling server's URL, so the handler's SelectedIndex 0
            // picks that server.
            File.WriteAllText(list, StallingServer());
            var seen = new List<string>();
            var host = new HostRun("ZWGeo.dll")
                .OnForm(Dlg, f => { ((ComboBox)C(f, "servers")).SelectedIndex = 0; Tick(f, "demo:cities"); HostRun.Press(f, "Insert"); return true; })
                .OnForm(Dlg, When(".", f => { seen.Add(Status(f)); HostRun.Press(f, "Cancel"); }))
                .OnForm(Dlg, When("cancelled.", f => { seen.Add(Status(f)); f.Close(); }));
            try { host.Run("WFS_Import"); }
            finally
            {
                File.WriteAllText(list, shipped);
                File.WriteAllText(Path.Combine(conf, "Configurations.cfg"), cache);
                // Deletes the XML files in the configuration folder whose names the saved index
                // does not mention. These are the files written during the run, such as the
                // temporary server's capabilities.
                Directory.GetFiles(conf, "*.xml").Where(x => !cache.Contains(Path.GetFileName(x))).ToList().ForEach(File.Delete);
            }
            // Cancel during the stalled download gives "Download cancelled." and draws no entity
            // at all.
            Assert.Equal(new[] { "Downloading .", "Download cancelled." }, seen);
            Assert.Empty(host.Entities<Entity>());
        }

        [Fact]
        public void GetFeatureRequest_WithoutRangeOrTypes_Throws()
        {
            var wgs = ProjectionInfo.FromEpsgCode(4326);
            // The area runs from (19.5, 49.5) to (20, 50) in WGS 84.
            var area = new WFS_Area(new NetTopologySuite.Geometries.Point(19.5, 49.5), new NetTopologySuite.Geometries.Point(20, 50), wgs);
            // The type names are set but no Area is, so ToString throws instead of building a
            // query.
            Assert.Throws<WFS_Error_NotInitializedRequest>(() => new WFS_Data_Request { CRC = wgs, Typenames = "demo:parks", Typename = "demo:parks" }.ToString());
            // An Area is set but no type names are, which throws the same error.
            Assert.Throws<WFS_Error_NotInitializedRequest>(() => new WFS_Data_Request { CRC = wgs, Area = area }.ToString());
        }
    }
}
