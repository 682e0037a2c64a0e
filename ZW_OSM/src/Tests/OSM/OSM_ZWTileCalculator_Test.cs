/*
 * Checks CalculateTile: the offset (28.116, -18.9565) floors to 2 and -2 cells, Y is negated, so
 * tile (2265, 1392) becomes (2267, 1394).
 */
using OSM.Leaflet;
using System;
using ZW_OSM.Leaflet;
using ZWTests;
using ZwSoft.ZwCAD.Geometry;

namespace ZW_OSM.Tests.OSM {
    class OSM_ZWTileCalculator_Test : T_TestCase {
        public override void Evaluate() {
            var newTile = ZWTileCalculator.CalculateTile(
                new Tile(2265, 1392, 12),
                new Point3d(27.684, 26.0765, 0),
                new Point3d(55.80, 7.12, 0)
            );

            ZWAssert.Equals(newTile.X, 2267);
            ZWAssert.Equals(newTile.Y, 1394);
        }
    }
}
