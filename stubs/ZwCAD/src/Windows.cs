// Stand-in for the CAD host: the palette set, a real WinForms window with one tab per palette.
using System;
using System.Windows.Forms;

namespace ZwSoft.ZwCAD.Windows
{
    [Flags]
    public enum DockSides { None = 0, Left = 0x1000, Right = 0x2000, Top = 0x4000, Bottom = 0x8000 }

    public enum PaletteSetTitleBarLocation { Left = 0, Right = 1, Standard = 2 }

    [Flags]
    public enum PaletteSetStyles
    {
        ShowPropertiesMenu = 0x2, ShowAutoHideButton = 0x4, ShowCloseButton = 0x8, NameEditable = 0x10,
        ShowTabForSingle = 0x40, UsePaletteNameAsTitleForSingle = 0x80, Snappable = 0x100
    }

    public enum StateEventIndex { Hide = 0, Show = 1, ThemeChange = 2 }

    public partial class PaletteSetStateEventArgs : EventArgs
    {
        public StateEventIndex NewState { get; }
        public PaletteSetStateEventArgs(StateEventIndex newState) { NewState = newState; }
    }

    public delegate void PaletteSetStateEventHandler(object sender, PaletteSetStateEventArgs e);

    public partial class Palette
    {
        public string Name { get; }
        internal Palette(string name) { Name = name; }
    }

    // Closing the window hides it and reports Hide; Visible = true shows it again.
    public partial class PaletteSet
    {
        readonly Form _form;
        readonly TabControl _tabs = new TabControl { Dock = DockStyle.Fill };
        public string Name { get; }
        public DockSides DockEnabled { get; set; }
        public DockSides Dock { get; set; }
        public PaletteSetTitleBarLocation TitleBarLocation { get; set; }
        public PaletteSetStyles Style { get; set; }
        public event PaletteSetStateEventHandler StateChanged;

        public PaletteSet(string name)
        {
            Name = name;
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
        public int Count => _tabs.TabPages.Count;

        public Palette Add(string name, Control control)
        {
            var page = new TabPage(name);
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            _tabs.TabPages.Add(page);
            return new Palette(name);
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
