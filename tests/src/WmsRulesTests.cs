// The rules the WMS jobs rest on: capabilities reading, the GetMap query, the layers' range, the map check,
// and the server list with its capabilities cache.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DotSpatial.Projections;
using GIS;
using GIS.CRC;
using GIS.Model;
using GIS.Utils;
using Library;
using WMS;
using WMS.Model;
using Xunit;

namespace Tests
{
    public class WmsRulesTests
    {
        /// <summary>
        /// A logger that keeps each written message in All, so the tests can count log lines and
        /// read the last one.
        /// </summary>
        internal sealed class Lines : Logger
        {
            public readonly List<string> All = new List<string>();
            public override void Write(string msg) { All.Add(msg); }
        }

        static readonly ProjectionInfo Wgs84 = ProjectionInfo.FromEpsgCode(4326), Cs92 = ProjectionInfo.FromEpsgCode(2180);

        /// <summary>
        /// Builds a geographic box in the order west, east, south, north. The numbers are joined
        /// with the current culture, so the tests pass only whole numbers.
        /// </summary>
        static string Box(double w, double e, double s, double n) =>
            "<EX_GeographicBoundingBox><westBoundLongitude>" + w + "</westBoundLongitude><eastBoundLongitude>" + e + "</eastBoundLongitude><southBoundLatitude>"
            + s + "</southBoundLatitude><northBoundLatitude>" + n + "</northBoundLatitude></EX_GeographicBoundingBox>";

        // A 1.3.0 document: an unnamed root holding the CRS list (a lower-case and an AUTO code among them), a named
        // group of two layers, and one more layer.
        static readonly string Caps130 = @"<?xml version=""1.0""?>
<WMS_Capabilities version=""1.3.0"" xmlns=""http://www.opengis.net/wms"">
  <Service><Name>WMS</Name><Title>Test WMS</Title><MaxWidth>2048</MaxWidth><MaxHeight>1024</MaxHeight></Service>
  <Capability>
    <Request>
      <GetCapabilities><Format>text/xml</Format></GetCapabilities>
      <GetMap><Format>image/png</Format><Format>image/jpeg</Format><Format>text/html</Format></GetMap>
    </Request>
    <Layer><Title>Root</Title><CRS>CRS:84</CRS><CRS>EPSG:4326</CRS><CRS>EPSG:2180</CRS><CRS>epsg:2176</CRS><CRS>AUTO2:42001</CRS>
      <Layer><Name>roads</Name><Title>Roads</Title>
        <Layer><Name>a</Name><Title>A</Title>" + Box(14, 16, 50, 52) + @"</Layer>
        <Layer><Name>b</Name><Title>B</Title>" + Box(18, 20, 49, 51) + @"<Style><Name>s1</Name></Style></Layer>
      </Layer>
      <Layer><Name>c</Name><Title>C</Title>" + Box(19, 21, 53, 54) + @"</Layer>
    </Layer>
  </Capability>
</WMS_Capabilities>";

        static WMSCapabilities Read(string xml)
        {
            // GetTempFileName creates the file and the XML overwrites it. The reader loads from
            // that path, and the file stays behind.
            var path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            return (WMSCapabilities)new WMSCapabilitiesReader().Load(path);
        }

        /// <summary>
        /// Flattens a box into min X, min Y, max X, max Y, the order every range assertion uses.
        /// </summary>
        static double[] Corners(BBox b) => new[] { b.Min.X, b.Min.Y, b.Max.X, b.Max.Y };

        [Fact]
        public void Capabilities_NestedLayersBoxesCrsAndFormats_A111DocumentIsNotTakenAsValid()
        {
            var caps = Read(Caps130);
            Assert.IsType<WMS_Ver1_3_0>(caps.Version);
            Assert.Equal("Test WMS", caps.Title);
            // MaxWidth and MaxHeight are read as text, "2048" and "1024".
            Assert.Equal(new[] { "2048", "1024" }, new[] { caps.Width.Value(), caps.Height.Value() });
            // The names are in document order. The unnamed root has no entry, and the named group
            // "roads" does.
            Assert.Equal(new[] { "roads", "a", "b", "c" }, caps.Layers.Names);
            // roads has no box of its own, so its size is the union of a (14..16, 50..52) and b
            // (18..20, 49..51), which is 14, 49, 20, 52.
            Assert.Equal(new double[] { 14, 49, 20, 52 }, Corners(caps.Layers["roads"].Size()));
            Assert.Equal(new double[] { 19, 53, 21, 54 }, Corners(caps.Layers["c"].Size()));
            // An unknown name gives null rather than an exception.
            Assert.Null(caps.Layers["none"]);
            // The lower-case "epsg:2176" comes back upper-cased.
            Assert.Equal(new[] { "CRS:84", "EPSG:4326", "EPSG:2180", "EPSG:2176" }, caps.CRS.Names.Take(4));
            // Exactly three projections come out, so neither CRS:84 nor AUTO2:42001 yields one.
            Assert.Equal(new[] { 4326, 2180, 2176 }, caps.CRS.Projections.Select(p => p.AuthorityCode));
            // The image/ prefix is dropped, and the text/html format is not listed.
            Assert.Equal(new[] { "png", "jpeg" }, caps.ImagesFormats.Names);
            // Valid once it names its server, as the provider and the dialog make it.
            Assert.False(caps.IsValid);
            caps.Server = new WMSServer("http://127.0.0.1:18080/wms");
            Assert.True(caps.IsValid);

            // 1.1.1 (WMT_MS_Capabilities, SRS, no MaxWidth): its layers and version are read, its SRS list is
            // not, and with no MaxWidth the dialog reports the server as not valid.
            caps = Read(@"<WMT_MS_Capabilities version=""1.1.1""><Service><Title>Old</Title></Service><Capability>
                <Request><GetMap><Format>image/png</Format></GetMap></Request>
                <Layer><Name>top</Name><Title>Top</Title><SRS>EPSG:4326</SRS><Layer><Name>x</Name><Title>X</Title></Layer></Layer></Capability></WMT_MS_Capabilities>");
            Assert.Equal(new[] { "top", "x" }, caps.Layers.Names);
            Assert.IsType<WMS_Ver1_1_1>(caps.Version);
            // The 1.1.1 SRS element is not read as a CRS, so the list is empty.
            Assert.Equal(0, caps.CRS.Count);
            caps.Server = new WMSServer("http://127.0.0.1:18080/wms");
            Assert.False(caps.IsValid);
        }

        [Fact]
        public void GetMapQuery_130PutsTheNorthAxisFirst_111KeepsXY()
        {
            // The BBox arguments are min X, min Y, max X, max Y.
            var box = new BBox(18, 49.5, 20, 50.5);
            var layers = new GisLayers();
            layers.Add(new GisLayer("a", "A"));
            layers.Add(new GisLayer("b", "B"));
            WMSVersion v13 = new WMS_Ver1_3_0(), v11 = new WMS_Ver1_1_1();
            // For 1.3.0 with EPSG:4326 the box is written north axis first: (18, 49.5, 20, 50.5)
            // becomes 49.5,18,50.5,20. Only this png request carries TRANSPARENT=TRUE.
            Assert.Equal("http://h/wms?SERVICE=WMS&REQUEST=GetMap&VERSION=1.3.0&FORMAT=image/png&WIDTH=256&HEIGHT=128&TRANSPARENT=TRUE&LAYERS=a,b&CRS=EPSG:4326&BBOX=49.5,18,50.5,20&STYLES=",
                new WMSRequest(new WMSServer("http://h/wms"), v13, new WMSEPSG_fixed(v13, Wgs84), new WMSPng(256, 128), new WMSBBox(box, v13), layers, new WMSStyles()).ToString());
            // 1.1.1 uses SRS instead of CRS and keeps the box in x,y order.
            Assert.Equal("http://h/wms?SERVICE=WMS&REQUEST=GetMap&VERSION=1.1.1&FORMAT=image/jpeg&WIDTH=256&HEIGHT=128&LAYERS=a,b&SRS=EPSG:2180&BBOX=18,49.5,20,50.5&STYLES=",
                new WMSRequest(new WMSServer("http://h/wms"), v11, new WMSEPSG_fixed(v11, Cs92), new WMSJpeg(256, 128), new WMSBBox(box, v11), layers, new WMSStyles()).ToString());
        }

        [Fact]
        public void LayersRange_UnionOfTheLayersBoxes_ReprojectedIntoTheCrsChosen_NullForNoOrAnUnknownLayer()
        {
            var caps = Read(Caps130);
            var log = new Lines();
            var reader = new WMS_RangeReader(new GisImport_Log(log, ""));
            // The union of a and b is 14, 49, 20, 52. With no layer list every layer counts, so c
            // widens it to 21, 54.
            Assert.Equal(new double[] { 14, 49, 20, 52 }, Corners(reader.Range(caps, new List<string> { "a", "b" }, Wgs84)));
            Assert.Equal(new double[] { 14, 49, 21, 54 }, Corners(reader.Range(caps, Wgs84)));
            // Reprojecting the union of the chosen boxes gives the same corners as converting
            // layer a's WGS 84 box directly.
            Assert.Equal(Corners(BBoxConverter.Convert(new BBox(14, 50, 16, 52), Wgs84, Cs92)), Corners(reader.Range(caps, new List<string> { "a" }, Cs92)));
            // An empty list gives null and logs nothing. A list naming an unknown layer gives null
            // and writes exactly one log line.
            Assert.Null(reader.Range(caps, new List<string>(), Wgs84));
            Assert.Empty(log.All);
            Assert.Null(reader.Range(caps, new List<string> { "a", "none" }, Wgs84));
            Assert.Single(log.All);
        }

        [Theory]
        [InlineData("silesia", 64, true, "MapValidate: valid map dowloaded")]
        [InlineData("none", 64, false, "MapValidate: ErrorDownloaded ! Layer 'none' is not offered")]
        [InlineData("silesia", 1, false, "MapValidate: Map is single color image")]
        public void MapCheck_RefusesAnErrorAnswerAndAOneColourImage(string layer, int size, bool valid, string logged)
        {
            MapServerFixture.Ensure();
            var lines = new Lines();
            var log = new GisImport_Log(lines, "");
            var v = new WMS_Ver1_3_0();
            var layers = new GisLayers();
            layers.Add(new GisLayer(layer, ""));
            var request = new WMSRequest(new WMSServer(MapServerFixture.Url + "/wms"), v, new WMSEPSG_fixed(v, Wgs84), new WMSPng(size, size), new WMSBBox(new BBox(17.5, 49.4, 20, 51.1), v), layers, new WMSStyles());
            var map = new WMS_Map(request, Path.GetTempPath());
            // The download succeeds even for the error answer. Telling maps from errors is left to
            // the validator.
            Assert.True(map.Download(ref log));
            Assert.Equal(valid, new WMS_Map_Validator(map, ref log).IsValid());
            // Only the last log line is checked, trimmed, against the expected prefix.
            Assert.StartsWith(logged, lines.All.Last().Trim());
            File.Delete(map.RasterPath);
        }

        [Fact]
        public void MapCheck_AnSvgAnswerIsNoServiceException()
        {
            var lines = new Lines();
            var log = new GisImport_Log(lines, "");
            var v = new WMS_Ver1_3_0();
            var map = new WMS_Map(new WMSRequest(new WMSServer("http://h/wms"), v, new WMSEPSG_fixed(v, Wgs84), new WMSSvg(8, 8), new WMSBBox(new BBox(18, 49, 20, 51), v), new GisLayers(), new WMSStyles()), Path.GetTempPath());
            // The file is written directly, with no download. A non-raster answer is reported as
            // an invalid image, not as a service exception.
            File.WriteAllText(map.RasterPath, "<svg xmlns='http://www.w3.org/2000/svg'><text>A</text></svg>");
            Assert.False(new WMS_Map_Validator(map, ref log).IsValid());
            Assert.StartsWith("MapValidate: Map is invalid image", lines.All.Last().Trim());
            File.Delete(map.RasterPath);
        }

        [Fact]
        public void ServerList_AndCapabilitiesCache_DownloadOnce_KeepNothingOfAServerThatFails()
        {
            MapServerFixture.Ensure();
            // A fresh folder per run. The trailing separator lets file names be appended with +.
            var dir = Path.Combine(Path.GetTempPath(), "wmscache" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            // The comment line and the blank line are skipped, and the spaces around the second
            // URL are trimmed, which gives exactly the two names below.
            File.WriteAllLines(dir + "servers.cfg", new[] { "# WMS servers", "", MapServerFixture.Url + "/wms", " http://127.0.0.1:1/wms " });
            var provider = new Counting();
            // GisServers takes the server list, the counting provider, the cache index file and
            // the folder the cached files go into.
            var servers = new GisServers(dir + "servers.cfg", provider, dir + "cache.cfg", dir) { Log = new GisImport_Log(new Lines(), "") };
            Assert.Equal(new[] { MapServerFixture.Url + "/wms", "http://127.0.0.1:1/wms" }, servers.Names);

            Assert.True(servers.GetConfig(servers.Names[0]).IsValid);
            Assert.True(servers.GetConfig(servers.Names[0]) is WMSCapabilities c && c.Layers.Names.Contains("silesia"));
            // Two calls for the same server made one download and one load, according to the
            // counters.
            Assert.Equal(new[] { 1, 1 }, new[] { provider.Gets, provider.Loads });
            // The index holds one tab-separated line: the server URL, then the cached file's name
            // relative to the folder.
            var index = File.ReadAllLines(dir + "cache.cfg").Single().Split('\t');
            Assert.Equal(servers.Names[0], index[0]);
            Assert.True(File.Exists(dir + index[1]));

            // The failing server gives null and adds no index line. The folder holds servers.cfg,
            // cache.cfg and one cached file, 3 in all.
            Assert.Null(servers.GetConfig(servers.Names[1]));
            Assert.Single(File.ReadAllLines(dir + "cache.cfg"));
            Assert.Equal(3, Directory.GetFiles(dir).Length);

            // An index line whose file is gone downloads again.
            File.Delete(dir + index[1]);
            Assert.True(servers.GetConfig(servers.Names[0]).IsValid);
            // The failed server's call counted as the second download, and this one is the third.
            Assert.Equal(3, provider.Gets);
        }

        /// <summary>
        /// Passes every call on to a WMSConfigProvider and counts downloads (Get) and cache loads
        /// (Load) separately.
        /// </summary>
        sealed class Counting : IGisConfigProvider
        {
            readonly WMSConfigProvider _wms = new WMSConfigProvider();
            public int Gets, Loads;
            public IGisDataConfig Get(string server, string configPath, ref GisImport_Log log) { Gets++; return _wms.Get(server, configPath, ref log); }
            public IGisDataConfig Load(string path) { Loads++; return _wms.Load(path); }
        }
    }
}
