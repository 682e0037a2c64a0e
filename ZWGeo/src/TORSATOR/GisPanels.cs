/*
 * Fills the module's palettes. ShpPanel adds a GisDataPalette showing the GIS attribute data of
 * the pick-first set, and GmlPanel adds a label with the last GML import's counts. Each keeps one
 * static control that its Initialize creates and adds to Gis_Module._panel; Refresh and Imported
 * do nothing before that. GisDataPalette checks the licence, builds ShpEntity objects for the
 * selected ids inside a transaction, and lists one row for the table and one per distinct field.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using License;
using TORSATOR.Services;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;

namespace TORSATOR
{
    // The GIS palette: the attribute data of the selected GIS entities.
    public static class ShpPanel
    {
        static GisDataPalette _palette;

        public static void Initialize(ILicense licence)
        {
            _palette = new GisDataPalette(licence);
            Gis_Module._panel.Add(TorsaTor_Text.Get("IDS_Gis_Panel_Header"), _palette);
        }

        internal static void Refresh(Document doc)
        {
            // Gis_Module calls this on every document activation and selection change, which may
            // come before Initialize.
            _palette?.Display(doc);
        }
    }

    // The GML palette: what the last GML import read and drew.
    public static class GmlPanel
    {
        static Label _label;

        public static void Initialize()
        {
            _label = new Label();
            Gis_Module._panel.Add(TorsaTor_Text.Get("IDS_GML_Panel_Header"), _label);
        }

        internal static void Imported(string path, int read, int drawn)
        {
            // The label shows the path, then the read and drawn counts formatted into the
            // localized templates.
            if (_label != null)
                _label.Text = path + "\n" + string.Format(TorsaTor_Text.Get("IDS_GML_Import_ReadNumber"), read)
                    + "\n" + string.Format(TorsaTor_Text.Get("IDS_GML_Import_DrawnNumber"), drawn);
        }
    }

    // A property/value list of the table and fields of GIS entities: a value they all share, else "varies";
    // a warning instead when none carries GIS data, or while the licence is not active.
    public class GisDataPalette : UserControl
    {
        readonly ILicense _licence;
        readonly Label _warning = new Label { Dock = DockStyle.Top, Visible = false };
        readonly ListView _list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        public GisDataPalette(ILicense licence)
        {
            _licence = licence;
            _list.Columns.Add(TorsaTor_Text.Get("IDS_Property_Header_Label"), 120);
            _list.Columns.Add(TorsaTor_Text.Get("IDS_Value_Header_Label"), 200);
            Controls.Add(_list);
            Controls.Add(_warning);
        }

        // Shows the data of the document's pick-first set.
        public void Display(Document doc)
        {
            // An inactive licence shows the expiry text and an empty list without reading the
            // selection.
            if (!_licence.IsActive())
            {
                Display(new List<ShpEntity>(), ZWGeo.ZWGeo_Txt.Get("IDS_ZWGeo_LicenseExpired"));
                return;
            }
            // With no pick-first set the id list is empty, so the no-data warning shows; ids the
            // factory returns null for are dropped.
            var ss = doc.Editor.SelectImplied();
            using (var tr = doc.Database.TransactionManager.StartTransaction())
                Display((ss.Status == PromptStatus.OK ? ss.Value.GetObjectIds() : new ObjectId[0])
                    .Select(id => ShpEntityFactory.Create(id, tr)).Where(s => s != null).ToList(), TorsaTor_Text.Get("IDS_GisData_NoData_Warning"));
        }

        void Display(List<ShpEntity> items, string warning)
        {
            _list.Items.Clear();
            _warning.Text = warning;
            // The list is cleared in every case; the warning shows only when no item is left.
            _warning.Visible = items.Count == 0;
            if (items.Count == 0)
                return;
            _list.Items.Add(Row(TorsaTor_Text.Get("IDS_Table_Label"), items.Select(i => i.Table)));
            // Fields appear in the order they are first met across the items.
            foreach (var field in items.SelectMany(i => i.Values.Keys).Distinct())
                _list.Items.Add(Row(field, items.Select(i => i.Values.ContainsKey(field) ? i.Values[field] : null)));
        }

        static ListViewItem Row(string property, IEnumerable<object> values)
        {
            // Distinct uses the values' Equals: {5.0, 5.0} shows "5", while {5.0, "5"} or an
            // all-null set shows the varies text.
            var distinct = values.Distinct().ToList();
            var value = distinct.Count == 1 && distinct[0] != null ? System.Convert.ToString(distinct[0], CultureInfo.InvariantCulture) : TorsaTor_Text.Get("IDS_Varies");
            return new ListViewItem(new[] { property, value });
        }
    }
}
