using System.IO;
using Library;
using Xunit;

namespace Tests
{
    public class LibraryTests
    {
        [Fact]
        public void ConfigReaderKeepsSectionsAndToleratesMissingKeys()
        {
            var path = Path.GetTempFileName();
            File.WriteAllLines(path, new[] { "; comment", "[OSM]", "DefaultMapLink = http://h/#1/2/3", "[Other]", "a=b", "[OSM]", "TileSize=5" });
            var osm = new Config_Reader(path).Get("OSM");
            Assert.Equal(2, osm.Count);
            Assert.Equal("http://h/#1/2/3", osm[0].AsString("DefaultMapLink"));
            Assert.Equal("", osm[0].AsString("TileSize"));
        }
    }
}
