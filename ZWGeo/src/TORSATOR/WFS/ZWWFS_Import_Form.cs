using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DotSpatial.Projections;
using GIS;
using GIS.Utils;
using Library;
using TORSATOR.Services;
using WFS;

namespace TORSATOR.WFS
{
    // The CAD side of the WFS import. The features download off the dialog's thread; the GML importer draws them
    // on the dialog's thread, which owns the drawing, swapping X and Y back when the range was sent inverted.
    // The status line shows the download's progress, then how it ended; the downloaded file is then deleted.
    public class ZWWFS_Import_Form : WFS_Import_Form
    {
        bool _swap, _drawn;

        public ZWWFS_Import_Form(ITextProvider txts, GisServers servers, Projections projections, ProjectionInfo activeCrs, GisImport_Log log)
            : base(txts, servers, projections, activeCrs, log)
        {
            // The designer's font scaling widens Insert over the start of the status line.
            Control status = Controls["status"], insert = Controls["Insert"];
            status.Width -= insert.Right + 6 - status.Left;
            status.Left = insert.Right + 6;
        }

        // Without a type ticked or a range nothing is sent.
        protected override void Insert_btn_Click(object sender, EventArgs e)
        {
            if (!datas.Data().Any()) { Report(_txts.get("IDS_Import_Data_invalid_tooltip")); return; }
            if (!BBox.IsValid(SelectedRange())) { log.NullRangeSelected(); Report(_txts.get("IDS_WFS_Error_InputValue")); return; }
            _swap = Inverted;
            _drawn = false;
            Controls["status"].Text = _txts.get("IDS_WFS_Import_Downloading");
            base.Insert_btn_Click(sender, e);
        }

        public override void onProgressChanged(EventArgs e)
        {
            BeginInvoke((Action)(() => Controls["status"].Text += "."));
        }

        protected override void draw()
        {
            Invoke((Action)(() => new GML_Importer(ref log, true) { Path = client.Path, Inverted = _swap }.Evaluate()));
            _drawn = true;
        }

        protected override void Import(WFS_Client client)
        {
            base.Import(client);
            File.Delete(client.Path);
            var end = _txts.get(_drawn ? "IDS_WFS_Import_Complete" : cts.IsCancellationRequested ? "IDS_WFS_Import_Cancelled" : "IDS_WFS_Import_Failed");
            BeginInvoke((Action)(() => Report(end)));
        }
    }
}
