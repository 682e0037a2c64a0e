/*
 * Event handler that prints each event's arguments on a new line.
 */
using OSM.Leaflet;
using System;
using ZWLibrary;

namespace ZW_OSM {
    public class Tile_Printer_EventHandler {
        public static void Step(object sender ,EventArgs args) {
            ZWPrinter.Print("\n" + args.ToString());
        }
    }
}
