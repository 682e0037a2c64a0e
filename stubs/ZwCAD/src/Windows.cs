// Stand-in for the CAD host: the palette set, a real WinForms window with one tab per palette.
using System;
using System.Windows.Forms;

namespace ZwSoft.ZwCAD.Windows
{
    [Flags]
    public enum DockSides { Left = 0x1000, Top = 0x4000 }

    public enum PaletteSetTitleBarLocation { Standard = 2 }

    [Flags]
    public enum PaletteSetStyles
    {
        ShowPropertiesMenu = 0x2, ShowAutoHideButton = 0x4, ShowCloseButton = 0x8, NameEditable = 0x10,
        UsePaletteNameAsTitleForSingle = 0x80, Snappable = 0x100
    }

    public enum StateEventIndex { Hide = 0, Show = 1 }

    public partial class PaletteSetStateEventArgs : EventArgs
    {
        public StateEventIndex NewState { get; }
        public PaletteSetStateEventArgs(StateEventIndex newState) { NewState = newState; }
    }

    public delegate void PaletteSetStateEventHandler(object sender, PaletteSetStateEventArgs e);

    // Closing the window hides it and reports Hide; Visible = true shows it again.
    public partial class PaletteSet
    {
        readonly Form _form;
        readonly TabControl _tabs = new TabControl { Dock = DockStyle.Fill };
        /// <summary>
        /// DockEnabled, Dock, TitleBarLocation and Style are only stored in this stub and never
        /// reach the window, which stays a floating form; in the CAD host they dock the palette set
        /// and shape its title bar and buttons.
        /// </summary>
        public DockSides DockEnabled { get; set; }
        public DockSides Dock { get; set; }
        public PaletteSetTitleBarLocation TitleBarLocation { get; set; }
        public PaletteSetStyles Style { get; set; }
        public event PaletteSetStateEventHandler StateChanged;

        public PaletteSet(string name)
        {
            _form = new Form { Text = name, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual };
            _form.Controls.Add(_tabs);
            _form.FormClosing += (s, e) =>
            {
                if (e.CloseReason != CloseReason.UserClosing)
                    return;
                e.Cancel = true;
                Visible = false;
            };
        }

        public System.Drawing.Size Size { get { return _form.Size; } set { _form.Size = value; } }

        public void Add(string name, Control control)
        {
            var page = new TabPage(name);
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            _tabs.TabPages.Add(page);
        }

        // This host draws no transparent windows.
        public bool EnableTransparency(bool value) { return false; }

        public bool Visible
        {
            get { return _form.Visible; }
            set
            {
                if (value == _form.Visible)
                    return;
                if (value) _form.Show(); else _form.Hide();
                StateChanged?.Invoke(this, new PaletteSetStateEventArgs(value ? StateEventIndex.Show : StateEventIndex.Hide));
            }
        }
    }
}
