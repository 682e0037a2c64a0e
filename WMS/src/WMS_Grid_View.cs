/*
 * Exposes the capabilities' maximum width and height as numbers for a property grid, and publishes
 * the capabilities to WMS_Capabilities_mem on construction.
 */
using GIS;
using System.ComponentModel;
using WMS;

namespace WMS
{
    class WMS_Grid_View
    {
        /// <summary>
        /// These strings are the arguments of the Category, Description and DisplayName attributes
        /// below.
        /// </summary>
        protected const string WMS_CAT = "_WMS_";

        protected const string CRS_DESC = "IDS_Crs_Dscription";
        protected const string CRS_NAME = "IDS_Crs_Name";

        protected const string LAYERS_DESC = "IDS_Layers_Dscription";
        protected const string LAYERS_NAME = "IDS_Layers_Name";

        protected const string FILEFORMAT_DESC = "IDS_File_Dscription";
        protected const string FILEFORMAT_NAME = "IDS_File_Name";

        protected const string WIDTH_DESC = "IDS_Width_Dscription";
        protected const string WIDTH_NAME = "IDS_Width_Name";

        protected const string HEIGHT_DESC = "IDS_Height_Dscription";
        protected const string HEIGHT_NAME = "IDS_Height_Name";

        WMSCapabilities _capabilities;

        public WMS_Grid_View(WMSCapabilities capabilities)
        {
            _capabilities = capabilities;
            WMS_Capabilities_mem._mem = capabilities;
        }

        [Category(WMS_CAT)]
        [Description(WIDTH_DESC)]
        [DisplayName(WIDTH_NAME)]
        public double Width
        {
            // Returns 0 when the service gave no MaxWidth; otherwise parses its text with the
            // current culture, so non-numeric text throws FormatException.
            get
            {
                if (_capabilities.Width == null) return 0;
                return double.Parse(_capabilities.Width.Value());
            }
            // Assigned values are discarded.
            set { }
        }

        [Category(WMS_CAT)]
        [Description(HEIGHT_DESC)]
        [DisplayName(HEIGHT_NAME)]
        public double Height
        {
            get
            {
                // Same rule as Width, using MaxHeight.
                if (_capabilities.Height == null) return 0;
                return double.Parse(_capabilities.Height.Value());
            }
            set { }
        }
    }
}
