/*
 * Static message sink that forwards to _printer; while _printer is null, every message is dropped.
 */
using System;

namespace WMS
{
    public class WMSPrinter
    {
        public static Printer _printer = null;
        public static void Print(String msg)
        {
            if (_printer == null) return;
            _printer.Print(msg);
        }

        public static void Print(SystemException ex)
        {
            Print(ex.ToString());
        }
    }
}
