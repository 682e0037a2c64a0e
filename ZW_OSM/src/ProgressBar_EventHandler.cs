/*
 * Static handlers drive one shared ProgressMeter: Initialize creates and starts it, Step advances
 * it once per call, and Finalize stops and disposes it, so they must run in that order.
 */
using System;
using ZwSoft.ZwCAD.Runtime;

namespace ZW_OSM {
    // A progress meter around the insertion of tiles.
    public static class ProgressBar_EventHandler {
        static ProgressMeter _meter;

        public static void Initialize(object sender, EventArgs args) {
            _meter = new ProgressMeter();
            _meter.Start("Inserting tile");
        }

        public static void Step(object sender, EventArgs args) {
            _meter.MeterProgress();
        }

        public static void Finalize(object sender, EventArgs args) {
            _meter.Stop();
            _meter.Dispose();
        }
    }
}
