/*
 * Test suite that registers the two tile-calculator test case types for running.
 */
using ZWTests;

namespace ZW_OSM.Tests.OSM {
    class OSM_TestSuite : T_TestSuite {
        public OSM_TestSuite() : base() {
            _tests.Add(typeof(OSM_ZWTileCalculator_Test));
            _tests.Add(typeof(OSM_ZWTileCalculatorPosition_Test));
        }

    }
}
