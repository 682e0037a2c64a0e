/*
 * Hooks the WMS map features into the application. Initialize starts the map-erasing reactor and
 * sets a ZWMS_Printer into WMSPrinter. Terminate stops the reactor, and DocumentActivated does
 * nothing.
 */
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Windows;
using ZwSoft.ZwCAD.DatabaseServices;
using License;
using Library;
using WMS;
using System.Drawing.Imaging;
using ZwSoft.ZwCAD.ApplicationServices;


using Application = ZwSoft.ZwCAD.ApplicationServices.Core.Application;

namespace ZWMS
{
    public class ZWMS_Module
    {
        public static PaletteSet _panel;
        public static void Initialize( ITextProvider txts, GIS.Utils.GisImport_Log log)
        {
            EraseMaps_Reactor.Initialize(txts, log);
            WMSPrinter._printer = new ZWMS_Printer();
           
        }

        public static void Terminate()
        {
            EraseMaps_Reactor.Terminate();
        }

        public static void DocumentActivated()
        {
        }

    }
}
