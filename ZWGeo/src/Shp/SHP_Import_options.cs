using DotSpatial.Projections;

namespace GIS.Shp
{
    // What TorsaTor_Import_dlg lets the user choose for a shapefile import.
    public class SHP_Import_options
    {
        public string SelectedPath = "";
        // Null: the source is the file's .prj, the target the file's coordinates (no reprojection).
        public ProjectionInfo SourceCRS, TargetCRS;
        public SHP_Import_LayerOptions LayerOptions = new SHP_Import_LayerOptions();
        public bool DrawLabels;
        public SHP_Import_LabelingOptions Labeling = new SHP_Import_LabelingOptions();
        public bool FillByHatches;
        public SHP_Import_HatchingOptions Hatching = new SHP_Import_HatchingOptions();
    }

    public class SHP_Import_LayerOptions
    {
        // None leaves the entities on the current layer.
        public enum LayeringMode { None, SingleLayer, ByField }

        public LayeringMode Mode;
        // The layer (SingleLayer) or the field whose values name the layers (ByField).
        public string Layer = "";
        public bool RandomColors;
    }

    public class SHP_Import_LabelingOptions
    {
        public string Field = "";
        public double TextHeight;
    }

    public class SHP_Import_HatchingOptions
    {
        public string Pattern = "";
        public double Scale;
        // Colour index: 1..255, 256 by layer.
        public int Color;
    }
}
