using ZwSoft.ZwCAD.DatabaseServices;

namespace ZWMS
{
    // A raster inserted as a WMS map carries XData under AppName; only such maps are erased with their files.
    public static class ZWMS_Map_Marker
    {
        public const string AppName = "ZWMS";

        public static bool IsMarked(RasterImage img)
        {
            return img.GetXDataForApplication(AppName) != null;
        }

        // Marks an image of the drawing, open for write; registers AppName when the drawing lacks it.
        public static void Mark(RasterImage img, Transaction tr)
        {
            TORSATOR.TorsaTorDecorator.AddRecord<RegAppTableRecord>(img.Database.RegAppTableId, AppName, tr);
            img.XData = new ResultBuffer(new TypedValue(1001, AppName), new TypedValue(1000, "WMS"));
        }
    }
}
