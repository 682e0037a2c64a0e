/*
 * Event handler that prints the event arguments' ToString on a new line through ZWPrinter.
 */
using System;
using ZWLibrary;

namespace ZW_OSM
{
    public class ZWPrinter_ErrorHandler
    {
        public static void Print(object sender, EventArgs e)
        {
            ZWPrinter.Print("\n" + e.ToString());
        }
    }
}
