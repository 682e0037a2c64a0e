/*
 * Checks that Position snaps the target to its 10-unit cell corner: the offset (28.116, -18.9565)
 * floors to (20, -20), so the origin corner moves to (47.684, 6.0765).
 */
using OSM.Leaflet;
using System;
using ZW_OSM.Leaflet;
using ZWTests;
using ZwSoft.ZwCAD.Geometry;

namespace ZW_OSM.Tests.OSM {
    class OSM_ZWTileCalculatorPosition_Test : T_TestCase {
        public override void Evaluate() {
            var position = ZWTileCalculator.Position(
                new Tile(2265, 1392,12),
                new Point3d(27.684, 26.0765, 0),
                new Point3d(55.80, 7.12, 0)
            );

            ZWAssert.Equals(position.X, 47.684, 0.01);
            ZWAssert.Equals(position.Y, 6.0765, 0.01);
        }
    }
}
