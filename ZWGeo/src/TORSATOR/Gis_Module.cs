using System;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.Windows;
using Application = ZwSoft.ZwCAD.ApplicationServices.Core.Application;

namespace TORSATOR
{
    // TorsaTor start-up: holds the palette set that ShpPanel and GmlPanel fill, and has the GIS palette
    // follow the pick-first set of the active drawing.
    public static class Gis_Module
    {
        public static PaletteSet _panel;

        public static void OnInitialize()
        {
            Application.DocumentManager.DocumentActivated += (s, e) => Watch(e.Document);
            Watch(Application.DocumentManager.MdiActiveDocument);
        }

        static void Watch(Document doc)
        {
            doc.ImpliedSelectionChanged -= OnSelectionChanged;
            doc.ImpliedSelectionChanged += OnSelectionChanged;
            ShpPanel.Refresh(doc);
        }

        static void OnSelectionChanged(object sender, EventArgs e)
        {
            ShpPanel.Refresh((Document)sender);
        }
    }
}
