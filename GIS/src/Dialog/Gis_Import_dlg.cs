using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DotSpatial.Projections;
using GIS.Model;
using GIS.Utils;
using Library;
using Point = System.Drawing.Point;

namespace GIS.Dialog
{
    // The base of the GIS import dialogs: a server, its data (layers or feature types), the range and the
    // coordinate system, then the derived dialog's own controls, and a footer row (the derived Insert
    // button at the left, a status line, Cancel and Close). Picking a server reads its configuration; a
    // valid one fills the data, the CRS list and the range, which follows the data and the CRS chosen.
    // The constructor builds nothing: the derived dialog calls Initialize() after its InitializeComponent().
    public abstract class Gis_Import_dlg : Form
    {
        const int Gap = 3, ButtonHeight = 23;

        protected ITextProvider _txts;
        protected GisImport_Log log;
        readonly Projections _projections;
        protected readonly ProjectionInfo _activeProjection;

        protected GisServers_Ctrl gisServers;
        protected GisData_Ctrl datas;
        protected CRC_Ctrl crc;
        readonly TextBox[] rangeBoxes = new TextBox[4];
        protected Button Cancel;
        Button Close_btn;
        Label status;

        protected CancellationTokenSource cts;
        // Fields, not events: the derived dialogs raise them.
        protected Func<EventArgs, Task> started;
        protected Action<EventArgs> canceled, downloaded, downloadCanceled, progressChanged;

        protected Gis_Import_dlg(ITextProvider txts, Projections projections, ProjectionInfo activeProjection, GisImport_Log log)
        {
            _txts = txts;
            _projections = projections;
            _activeProjection = activeProjection;
            this.log = log;
            StartPosition = FormStartPosition.CenterScreen;
        }

        protected int FooterY { get; private set; }
        protected ProjectionInfo CRC => crc.CRC;
        protected string Server => gisServers.Server;

        public virtual void Initialize()
        {
            Text = _txts.get("IDS_Import_Header");
            InitControls();

            // The data list takes the height that the controls leave above the footer.
            FooterY = ClientSize.Height - ButtonHeight - 4 * Gap;
            int spare = FooterY - 2 * Gap - Controls.Cast<Control>().Where(c => !(c is Button)).Max(c => c.Bottom);
            foreach (Control c in Controls)
                if (c.Top > datas.Top && !(c is Button)) c.Top += spare;
            datas.Height += spare;

            Close_btn = FooterButton("IDS_Button_Close", ClientSize.Width - 4 * Gap);
            Close_btn.DialogResult = DialogResult.Cancel;
            CancelButton = Close_btn;
            Cancel = FooterButton("IDS_Button_Cancel", Close_btn.Left - 2 * Gap);
            Cancel.Click += (s, e) => { if (cts != null) canceled?.Invoke(e); };
            status = new Label { Name = "status", Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, AutoEllipsis = true,
                Location = new Point(130, FooterY + 5), Size = new Size(Cancel.Left - 136, ButtonHeight - 5) };
            Controls.Add(status);
            DisableDrawButtons();
        }

        // Servers, data, range and CRS, one group under another, full width.
        protected virtual void InitControls()
        {
            int width = calCtrlWidt_Without_UnoifficialDataField();
            gisServers = new GisServers_Ctrl(_txts) { Location = new Point(DefaultMargin.Left, Gap), Width = width };
            datas = new GisData_Ctrl(_txts) { Location = new Point(DefaultMargin.Left, gisServers.Bottom + Gap), Width = width };
            var range = new GroupBox { Text = _txts.get("IDS_RangeGroup_label"), Location = new Point(DefaultMargin.Left, datas.Bottom + Gap),
                Size = new Size(width, 48), Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
            string[] labels = { "IDS_RangeXMin_label", "IDS_RangeYMin_label", "IDS_RangeXMax_label", "IDS_RangeYMax_label" };
            int cell = (width - 12) / 4;
            for (int i = 0; i < 4; i++)
            {
                range.Controls.Add(new Label { Text = _txts.get(labels[i]), Location = new Point(6 + i * cell, 22), Size = new Size(42, 16) });
                range.Controls.Add(rangeBoxes[i] = new TextBox { Location = new Point(48 + i * cell, 19), Width = cell - 48, Name = "range" + i });
            }
            crc = new CRC_Ctrl(_txts, _projections) { Location = new Point(DefaultMargin.Left, range.Bottom + Gap), Width = width };
            Controls.AddRange(new Control[] { gisServers, datas, range, crc });

            gisServers.ServerSelected += (s, e) => ReadConfig();
            datas.Changed += (s, e) => ShowRange();
            crc.Changed += (s, e) => ShowRange();
        }

        // No column of unofficial data here, so a row takes the whole width.
        protected int calCtrlWidt_Without_UnoifficialDataField()
        {
            return ClientSize.Width - 2 * DefaultMargin.Left;
        }

        Button FooterButton(string id, int right)
        {
            var b = new Button { Text = _txts.get(id), Name = id.Substring(11), Size = new Size(113, ButtonHeight), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            b.Location = new Point(right - b.Width, FooterY);
            Controls.Add(b);
            return b;
        }

        void ReadConfig()
        {
            IGisDataConfig cfg = null;
            Cursor = Cursors.WaitCursor;
            try
            {
                cfg = GetConfig(Server);
            }
            catch (Exception e)
            {
                log.Exception(e);
            }
            Cursor = Cursors.Default;
            if (cfg == null || !cfg.IsValid)
            {
                DisableDrawButtons();
                datas.Display(new Dictionary<string, string>());
                crc.Display(new List<ProjectionInfo>(), null);
                Report(_txts.get(cfg == null ? "IDS_falied_to_connect" : "IDS_Server_Validation_message") + " " + Server);
                return;
            }
            status.Text = cfg.Title;
            SetConfig(Server, cfg);
            OnValidConfigFound(this, new ConfigFoundEventArgs());
            EnableDrawButtons();
        }

        // Lists the CRS the configuration offers, the default first.
        protected virtual void OnValidConfigFound(object sender, ConfigFoundEventArgs e)
        {
            crc.Display(Projections, DefaultProjection);
            ShowRange();
        }

        void ShowRange()
        {
            BBox r = null;
            try
            {
                if (CRC != null) r = DataRange();
            }
            catch (Exception e)
            {
                log.Exception(e);
            }
            var v = r == null || r.IsNull() ? new double?[4] : new double?[] { r.Min.X, r.Min.Y, r.Max.X, r.Max.Y };
            for (int i = 0; i < 4; i++)
                rangeBoxes[i].Text = v[i]?.ToString("0.######", CultureInfo.InvariantCulture) ?? "";
        }

        // The range entered, in CRC; null when a field is not a number.
        protected BBox SelectedRange()
        {
            var v = new double[4];
            for (int i = 0; i < 4; i++)
                if (!double.TryParse(rangeBoxes[i].Text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out v[i]))
                    return null;
            return new BBox(v[0], v[1], v[2], v[3]);
        }

        // Shows the message in the status line and logs it.
        protected void Report(string message)
        {
            status.Text = message;
            log.Print(message);
        }

        protected virtual IGisDataConfig GetConfig(string address)
        {
            return gisServers.GetConfig(address);
        }

        protected abstract void SetConfig(string address, IGisDataConfig cfg);
        protected abstract BBox DataRange();
        protected abstract List<ProjectionInfo> Projections { get; }
        protected abstract ProjectionInfo DefaultProjection { get; }
        protected abstract void DisableDrawButtons();
        protected abstract void EnableDrawButtons();
    }

    public class ConfigFoundEventArgs : EventArgs
    {
    }
}
