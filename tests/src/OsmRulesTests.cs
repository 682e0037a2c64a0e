using NetTopologySuite.Geometries;
using OSM;
using OSM.Leaflet;
using OSM.MapService;
using Xunit;

namespace Tests
{
    // The OSM library rules that the OpenStreetMap jobs rest on.
    public class OsmRulesTests
    {
        // Expected tiles from the slippy-map formula of the OSM wiki, computed separately in Python.
        [Theory]
        [InlineData(19.04, 49.82, 12, 2264, 1392)]
        public void TileNumberingAndItsInverse(double lon, double lat, int zoom, int x, int y)
        {
            var tile = TilesFactory.ByPosition(new Point(lon, lat), zoom);
            Assert.Equal(new Tile(x, y, zoom), tile);
            // The corners read back hold the position, and the centre maps to the same tile.
            var ul = tile.UpperLeft();
            var br = tile.BottomRight();
            Assert.InRange(lon, ul.X, br.X);
            Assert.InRange(lat, br.Y, ul.Y);
            Assert.Equal(tile, TilesFactory.ByPosition(tile.Center(), zoom));
            Assert.Equal(br.X - ul.X, tile.WidthInDegrees(), 9);
        }

        [Fact]
        public void LinkParsingAndItsFailurePath()
        {
            var p = LeafletParamsFactory.Create_From_OSM_Address("http://127.0.0.1:18080/#12/49.8200/19.0400");
            Assert.Equal(12, p.Zoom);
            Assert.Equal(19.04, p.Center.X, 9);
            Assert.Equal(49.82, p.Center.Y, 9);
            p = LeafletParamsFactory.Create_From_OSM_Address("http://h/?x=1#map=10/50.1/19.9&layers=H");
            Assert.Equal(10, p.Zoom);
            Assert.Equal(new Point(19.9, 50.1), p.Center);
            foreach (var bad in new[] { "http://h/", "http://h/#12/49.8", "http://h/#30/49.8/19.0", "http://h/#a/b/c" })
                Assert.IsType<OSM_Params_Null>(LeafletParamsFactory.Create_From_OSM_Address(bad));
        }

        [Theory]
        [InlineData("http://127.0.0.1:18080/hot")]
        [InlineData("http://127.0.0.1:18080/hot/")]
        public void TileRequestUrl(string server)
        {
            Assert.Equal("http://127.0.0.1:18080/hot/12/2264/1392.png", new LeafletRequest(server, new Point(19.04, 49.82), 12).Query());
        }
    }
}
