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
    }
}
