/*
 * Creates and shows the docked GIS palette set and remembers across sessions whether the user hid
 * it. ZWGeo_Panel holds the single palette in a static field. Its Initialize returns early while
 * the hidden flag is set, shows an existing palette again, or builds a new one through
 * ZWGeoPanelCreator, which also hands the palette to the GIS module and fills it with the
 * shapefile and GML panels. Hiding the palette sets the flag; ZWGeo_Panel_mem loads the flag from
 * a user environment variable at startup and writes it back on termination.
 */
using System;
using ZwSoft.ZwCAD.Windows;
using TORSATOR;
using System.Windows.Forms;

namespace ZWGeo
{
    class PanelCreator
    {
        protected string applicationName;
        public PanelCreator(string applicationName)
        {
            this.applicationName = applicationName;
        }

        /// <summary>
        /// Builds the palette through a ref parameter, so the caller's static field receives the
        /// new instance: docked left, 350 by 500 pixels, and visible on creation.
        /// </summary>
        internal virtual void Create(ref PaletteSet panel)
        {
           
            panel = new PaletteSet(applicationName);
            panel.DockEnabled = DockSides.Top | DockSides.Left;
            panel.Dock = DockSides.Left;
            panel.TitleBarLocation = PaletteSetTitleBarLocation.Standard;
            panel.Style = PaletteSetStyles.ShowAutoHideButton | PaletteSetStyles.ShowPropertiesMenu | PaletteSetStyles.ShowCloseButton | PaletteSetStyles.NameEditable | PaletteSetStyles.Snappable | PaletteSetStyles.UsePaletteNameAsTitleForSingle;
            
            panel.EnableTransparency(true);
            
            panel.Size = new System.Drawing.Size(350, 500);
            panel.Visible = true;

            // Dock is set again after sizing and showing, so the palette ends up docked on the
            // left.
            panel.Dock = DockSides.Left;
         }
    }
    public class ZWGeo_Panel
    {
        static PaletteSet _panel;

        /// <summary>
        /// Returned by ref, so callers can read or replace the static palette field itself.
        /// </summary>
        public static ref PaletteSet panel()
        {
            return ref _panel;
        }

        public ZWGeo_Panel()
        {
            if (_panel == null)
                Initialize();
            
            
        }

        public static void Initialize()
        {
            if (ZWGeo_Panel_mem.IsDisabled)
            {
               //after closing panel mem marked as disabled, panel has been just created with cursor over it, so it appers in flash
               //advice: try to avoid displaying panel on creation

                return;
            }

            if (_panel != null)
            {
                _panel.Visible = true;
                return;
            }
                
           
            new ZWGeoPanelCreator(ZWGeoApp.ApplicationName).Create(ref _panel);
            // Subscribed only when the palette is first created, so the handler is attached once
            // per palette.
            _panel.StateChanged += OnPaletteClose;
         
         
        }

        private static void OnPaletteClose(object sender, PaletteSetStateEventArgs e)
        {
            if (e.NewState == StateEventIndex.Hide)
                ZWGeo_Panel_mem.Disable();
           
        }
        

    }

   

    class ZWGeoPanelCreator : PanelCreator
    {
        public ZWGeoPanelCreator(string applicationName) : base(applicationName)
        {
            
        }

        
        
        internal override void Create(ref PaletteSet panel)
        {
            // The base call must run first, so that panel is non-null when it is stored in the GIS
            // module and the sub-panels are built.
            base.Create(ref panel);
            
            Gis_Module._panel = panel;

            ShpPanel.Initialize(new ZWGeo_License());
            GmlPanel.Initialize();

        }
    }

    class ZWGeo_Panel_mem
    {
        /// <summary>
        /// In-memory copy of the hidden state; only Terminate persists it.
        /// </summary>
        static bool _isDisabled = false;
        static string DISABLED_MEM_NAME = "ZWGeo_Panel_disabled";
        static string DISABLED_MEM_SIGN = "+";

        public static bool IsDisabled
        {
            get { return _isDisabled; }
        }

      

        internal static void Disable()
        {
            _isDisabled = true;

        }

        internal static void Enable()
        {
            _isDisabled = false;
        }

        public static void Initialize()
        {
            _isDisabled = false;

            string disabled = Environment.GetEnvironmentVariable(DISABLED_MEM_NAME, EnvironmentVariableTarget.User);
            // Only the exact marker value counts; an empty or any other value leaves the panel
            // enabled.
            if (!String.IsNullOrEmpty(disabled) && disabled.Equals(DISABLED_MEM_SIGN))
                _isDisabled = true;

            return;
        }
        
        public static void Terminate()
        {
            string val = "";
            if (_isDisabled)
                val = DISABLED_MEM_SIGN;

            // An enabled panel writes an empty value, which on .NET removes the user variable, so
            // the next Initialize reads the panel as enabled.
            Environment.SetEnvironmentVariable(DISABLED_MEM_NAME, val, EnvironmentVariableTarget.User);
           
        }

        
    }
}
