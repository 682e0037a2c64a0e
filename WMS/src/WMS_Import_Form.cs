using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DotSpatial.Projections;
using GIS;
using GIS.Dialog;
using GIS.Model;
using GIS.Utils;
using Library;
using WMS.Dialogs.Controls;
using Point = System.Drawing.Point;

namespace WMS
{
    // The WMS import dialog: a server's layers, the CRS, the range, the image format and size. Insert
    // downloads the map into the maps folder and checks it; a map that passes is handed to Insert(map,
    // range) and the dialog closes with OK, one that does not is deleted and reported.
    public class WMS_Import_Form : Gis_Import_dlg
    {
        WMSCapabilities caps;
        ImageFormat format;
        ImageSize size;
        Button Insert_btn;
        readonly string _mapsPath;
        readonly List<int> _sizes;

        public WMS_Import_Form(ITextProvider txts, GisServers servers, string mapsPath, Projections projections, ProjectionInfo activeProjection, List<int> sizes, GisImport_Log log)
            : base(txts, projections, activeProjection, log)
        {
            _mapsPath = mapsPath;
            _sizes = sizes;
            ClientSize = new Size(654, 600);
            Insert_btn = new Button { Name = "Insert", Text = txts.get("IDS_Button_Insert"), Size = new Size(113, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            Insert_btn.Click += Insert_Click;
            Controls.Add(Insert_btn);
            AcceptButton = Insert_btn;
            Initialize();
            Text = txts.get("IDS_WMS_Header");
            Insert_btn.Location = new Point(12, FooterY);
            Cancel.Visible = false;     // the map downloads while the dialog waits: there is nothing to cancel
            gisServers.SetServers(servers);
            gisServers.Log = log;
        }

        protected override void InitControls()
        {
            base.InitControls();
            size = new ImageSize(_txts, _sizes);
            size.Location = new Point(ClientSize.Width - DefaultMargin.Left - size.Width, crc.Bottom);
            format = new ImageFormat(_txts, log) { Top = crc.Bottom };
            format.Width = size.Left - format.Left;
            Controls.Add(format);
            Controls.Add(size);
        }

        // Cached capabilities do not name their server.
        protected override IGisDataConfig GetConfig(string address)
        {
            var cfg = base.GetConfig(address) as WMSCapabilities;
            if (cfg != null)
                cfg.Server = new WMSServer(address);
            return cfg;
        }

        protected override void SetConfig(string address, IGisDataConfig cfg)
        {
            caps = (WMSCapabilities)cfg;
        }

        protected override void OnValidConfigFound(object sender, ConfigFoundEventArgs e)
        {
            base.OnValidConfigFound(sender, e);
            var layers = new Dictionary<string, string>();
            caps.Layers.Names.ForEach(n => layers[n] = caps.Layers[n].Title);
            datas.Display(layers);
            format.Display(caps);
        }

        // The range of the layers ticked (of all when none is), in the CRS chosen.
        protected override BBox DataRange()
        {
            var names = datas.Data().ToList();
            var reader = new WMS_RangeReader(log);
            return names.Count == 0 ? reader.Range(caps, CRC) : reader.Range(caps, names, CRC);
        }

        // As in the WFS dialog: an active CRS is the one offered; without one, the server's.
        protected override List<ProjectionInfo> Projections => _activeProjection != null ? new List<ProjectionInfo> { _activeProjection } : caps.CRS.Projections;
        protected override ProjectionInfo DefaultProjection => _activeProjection ?? caps.CRS.DefaultProjection;

        protected override void DisableDrawButtons() { Insert_btn.Enabled = false; }
        protected override void EnableDrawButtons() { Insert_btn.Enabled = true; }

        void Insert_Click(object sender, EventArgs e)
        {
            var names = datas.Data().ToList();
            BBox range = SelectedRange();
            WMSImage image = format.IsValidFormat() ? format.Image : null;
            if (image != null) { image.W = size.W; image.H = size.H; }
            if (names.Count == 0) { Report(_txts.get("IDS_Import_Data_invalid_tooltip")); return; }
            if (!BBox.IsValid(range)) { log.NullRangeSelected(); Report(_txts.get("IDS_WMS_range_error")); return; }
            if (CRC == null) { Report(_txts.get("IDS_CRS_selection_error")); return; }
            if (!WMSImage.IsValid(image)) { Report(_txts.get("IDS_WMS_image_size_error")); return; }

            var layers = new GisLayers();
            names.ForEach(n => layers.Add(new GisLayer(n, caps.Layers[n].Title)));
            var request = new WMSRequest(caps.Server, caps.Version, new WMSEPSG_fixed(caps.Version, CRC), image, new WMSBBox(range, caps.Version), layers, new WMSStyles());
            var map = new WMS_Map(request, _mapsPath);
            Cursor = Cursors.WaitCursor;
            bool valid = map.Download(ref log) && new WMS_Map_Validator(map, ref log).IsValid();
            Cursor = Cursors.Default;
            if (!valid)
            {
                if (File.Exists(map.RasterPath)) File.Delete(map.RasterPath);
                Report(_txts.get("IDS_WMS_Map_refused"));
                return;
            }
            Insert(map, range);
            DialogResult = DialogResult.OK;
        }

        // Places the map over the range; the CAD side does it.
        protected virtual void Insert(WMS_Map map, BBox range)
        {
        }
    }
}
