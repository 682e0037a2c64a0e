using GIS.Shp;

namespace TORSATOR
{
    // The options of the first import of a session: the file's own coordinate system reprojected to the
    // drawing's active one (none: no reprojection), the current layer, no labels, no hatches.
    public class SHP_Import_Default_options : SHP_Import_options
    {
        public SHP_Import_Default_options()
        {
            TargetCRS = ZW_CRS.ActiveCRS.CRS;
            Labeling.TextHeight = 2.5;
            Hatching.Pattern = "ANSI31";
            Hatching.Scale = 1;
            Hatching.Color = 256;
        }
    }
}
