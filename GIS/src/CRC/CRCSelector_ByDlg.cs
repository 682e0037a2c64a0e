using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DotSpatial.Projections;
using Library;

namespace GIS.CRC
{
    // A modal list of the named projections, the current one preselected.
    public class CRCSelector_ByDlg : ICRCSelector
    {
        readonly ITextProvider _txts;
        readonly Projections _projections;
        readonly ProjectionInfo _current;
        readonly string _buttonLabel;

        public CRCSelector_ByDlg(ITextProvider txts, Projections projections, ProjectionInfo current, string buttonLabel)
        {
            _txts = txts;
            _projections = projections;
            _current = current;
            _buttonLabel = buttonLabel;
        }

        public ProjectionInfo Ask()
        {
            var list = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Key", IntegralHeight = false };
            list.Items.AddRange(_projections.Cast<object>().ToArray());
            list.SelectedIndex = _projections.FindIndex(p => p.Value.Equals(_current));
            var ok = new Button { Text = _buttonLabel, DialogResult = DialogResult.OK, AutoSize = true };
            var cancel = new Button { Text = _txts.get("IDS_Button_Cancel"), DialogResult = DialogResult.Cancel, AutoSize = true };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            using (var frm = new Form { Text = _txts.get("IDS_CRC_Select_Header"), ClientSize = new Size(360, 280), StartPosition = FormStartPosition.CenterParent,
                MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false, AcceptButton = ok, CancelButton = cancel })
            {
                frm.Controls.Add(list);
                frm.Controls.Add(buttons);
                if (frm.ShowDialog() != DialogResult.OK || list.SelectedIndex < 0)
                    return null;
                return _projections[list.SelectedIndex].Value;
            }
        }
    }
}
