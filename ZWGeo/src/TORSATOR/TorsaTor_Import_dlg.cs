/*
 * All controls are made in field initializers and placed in the constructor by Group. Group stacks
 * the group boxes down the form through _y, so the order of the Group calls is the order on
 * screen, and the buttons go below the last box. The Options setter fills the controls from saved
 * options, and the getter builds new options from them. The getter maps each CRS combo's index
 * back to its ProjectionInfo in _crs. Changing the path or the by-field box reloads the field
 * lists from the shapefile.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DotSpatial.Data;
using DotSpatial.Projections;
using GIS;
using GIS.Shp;
using Mode = GIS.Shp.SHP_Import_LayerOptions.LayeringMode;

namespace TORSATOR
{
    // The shapefile import dialog: the file; the source and target CRS, each the file's own (.prj), a named
    // projection or a .prj of the folder; the layer, or the field whose values name the layers, with random
    // colours; labels from a field with their text height; hatches of a pattern, scale and colour index.
    // The field lists come from the chosen file. No option reads the symbol libraries' folder.
    public class TorsaTor_Import_dlg : Form
    {
        /// <summary>
        /// Both CRS combos hold these items in this order, so a combo's SelectedIndex indexes this
        /// list. The first item has a null projection, meaning the file's own .prj.
        /// </summary>
        readonly List<KeyValuePair<string, ProjectionInfo>> _crs = new List<KeyValuePair<string, ProjectionInfo>>();
        readonly TextBox path = new TextBox { Name = "path", Width = 400 };
        /// <summary>
        /// The CRS combos are DropDownList, so only listed items can be chosen. The other combos
        /// also accept typed text, which is what the getter reads.
        /// </summary>
        readonly ComboBox source = Combo("source", ComboBoxStyle.DropDownList), target = Combo("target", ComboBoxStyle.DropDownList),
            layer = Combo("layer", ComboBoxStyle.DropDown), labelField = Combo("labelField", ComboBoxStyle.DropDown), pattern = Combo("pattern", ComboBoxStyle.DropDown);
        readonly CheckBox byField = Check("byField", "IDS_Import_UseFieldsForLayer_Check"), randomColors = Check("randomColors", "IDS_Import_UseLayerRandomColors_Check"),
            labels = Check("labels", "IDS_Import_Label_Check"), hatch = Check("hatch", "IDS_Import_PolygonByHatch_Check");
        /// <summary>
        /// Height and scale have two decimals and a minimum of 0.01. The colour index is a whole
        /// number from 1, and the constructor caps it at 256.
        /// </summary>
        readonly NumericUpDown textHeight = Number("textHeight", 2, 0.01m), hatchScale = Number("hatchScale", 2, 0.01m), hatchColor = Number("hatchColor", 0, 1);
        int _y = 10;

        public TorsaTor_Import_dlg(Projections projections, string prjFilesPath, string librariesPath)
        {
            Text = T("IDS_Import_Header");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            _crs.Add(new KeyValuePair<string, ProjectionInfo>(T("IDS_Import_CRC_FromFile"), null));
            _crs.AddRange(projections);
            // Each readable .prj of the folder becomes an item named after its file, in name
            // order. A file that fails to read or parse is skipped without a message.
            if (Directory.Exists(prjFilesPath))
                foreach (var prj in Directory.GetFiles(prjFilesPath, "*.prj").OrderBy(f => f))
                    try { _crs.Add(new KeyValuePair<string, ProjectionInfo>(Path.GetFileNameWithoutExtension(prj), ProjectionInfo.FromEsriString(File.ReadAllText(prj)))); }
                    catch (Exception) { }
            foreach (var c in new[] { source, target })
            {
                c.DisplayMember = "Key";
                // DisplayMember "Key" shows each pair's name.
                c.Items.AddRange(_crs.Cast<object>().ToArray());
            }
            pattern.Items.AddRange(new object[] { "ANSI31", "ANSI37", "CROSS", "DOTS", "NET", "SOLID" });
            // This replaces the 100000 maximum set by Number; 256 is also the value the default
            // options use.
            hatchColor.Maximum = 256;
            var browse = new Button { Name = "browse", Text = "...", Width = 30 };
            browse.Click += (s, e) =>
            {
                using (var dlg = new OpenFileDialog { Filter = "*.shp|*.shp" })
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                        path.Text = dlg.FileName;
            };
            // Every change of the text reopens the file, and a file chosen with the browse button
            // arrives this way too.
            path.TextChanged += (s, e) => LoadFields();
            byField.CheckedChanged += (s, e) => LoadFields();

            Group("IDS_Import_File_Group", new Control[] { path, browse });
            Group("IDS_Import_CRC_Group", Row("IDS_Import_CRC_Source_Label", source), Row("IDS_Import_CRC_Target_Label", target));
            Group("IDS_Import_General_Group", Row("IDS_Import_Layer_Label", layer), new[] { byField }, new[] { randomColors });
            Group("IDS_Import_Label_Group", new[] { labels }, Row("IDS_Labeling_Attributes_Label", labelField), Row("IDS_Labeling_TextHeight_Label", textHeight));
            Group("IDS_Import_Polygon_Group", new[] { hatch }, Row("IDS_Hatch_Pattern_Label", pattern), Row("IDS_Hatch_Scale_Label", hatchScale), Row("IDS_Hatch_Color_Label", hatchColor));
            // The buttons sit below the last group, because _y is by then that group's bottom plus
            // 6.
            var import = new Button { Name = "import", Text = T("IDS_Import_Import_Button"), DialogResult = DialogResult.OK, Location = new Point(290, _y + 4) };
            var cancel = new Button { Name = "cancel", Text = T("IDS_Import_Cancel_Button"), DialogResult = DialogResult.Cancel, Location = new Point(375, _y + 4) };
            Controls.AddRange(new Control[] { import, cancel });
            AcceptButton = import;
            CancelButton = cancel;
            ClientSize = new Size(470, import.Bottom + 10);
        }

        public SHP_Import_options Options
        {
            get
            {
                // Both CRS combos need a selection, as setting Options gives them, because a
                // SelectedIndex of -1 cannot index _crs.
                var o = new SHP_Import_options { SelectedPath = path.Text, SourceCRS = _crs[source.SelectedIndex].Value, TargetCRS = _crs[target.SelectedIndex].Value,
                    DrawLabels = labels.Checked, FillByHatches = hatch.Checked };
                // By-field mode wins over the layer text, and a blank layer text means no layer
                // option. For example, " Roads " with by-field off gives SingleLayer with the
                // layer "Roads".
                o.LayerOptions.Mode = byField.Checked ? Mode.ByField : layer.Text.Trim() == "" ? Mode.None : Mode.SingleLayer;
                // In by-field mode the layer box lists the file's fields, so this text is then a
                // field name.
                o.LayerOptions.Layer = layer.Text.Trim();
                o.LayerOptions.RandomColors = randomColors.Checked;
                o.Labeling.Field = labelField.Text;
                o.Labeling.TextHeight = (double)textHeight.Value;
                o.Hatching.Pattern = pattern.Text;
                o.Hatching.Scale = (double)hatchScale.Value;
                o.Hatching.Color = (int)hatchColor.Value;
                return o;
            }
            set
            {
                // Setting the path or byField can fire LoadFields, which keeps each combo's text;
                // the layer and label texts set after it then take effect.
                path.Text = value.SelectedPath;
                source.SelectedIndex = Index(value.SourceCRS);
                target.SelectedIndex = Index(value.TargetCRS);
                byField.Checked = value.LayerOptions.Mode == Mode.ByField;
                layer.Text = value.LayerOptions.Layer;
                randomColors.Checked = value.LayerOptions.RandomColors;
                labels.Checked = value.DrawLabels;
                labelField.Text = value.Labeling.Field;
                // NumericUpDown throws when the value lies outside its range of 0.01 to 100000.
                textHeight.Value = (decimal)value.Labeling.TextHeight;
                hatch.Checked = value.FillByHatches;
                pattern.Text = value.Hatching.Pattern;
                hatchScale.Value = (decimal)value.Hatching.Scale;
                // This must lie between 1 and 256.
                hatchColor.Value = value.Hatching.Color;
            }
        }

        // The item of the CRS; the file's own for null, or one not listed.
        int Index(ProjectionInfo crs)
        {
            // FindIndex returns -1 for an unlisted CRS, which Max turns into 0. When several items
            // are equal, the first one wins.
            return crs == null ? 0 : Math.Max(0, _crs.FindIndex(c => crs.Equals(c.Value)));
        }

        // The fields of the chosen file, for the label field, and for the layer in by-field mode; none while
        // the file cannot be read (the import says why).
        void LoadFields()
        {
            // Starting empty means a file that cannot be opened clears the lists.
            var fields = new object[0];
            try { fields = Shapefile.OpenFile(path.Text).DataTable.Columns.Cast<DataColumn>().Select(c => (object)c.ColumnName).ToArray(); }
            catch (Exception) { }
            foreach (var c in new[] { labelField, layer })
            {
                // The text is saved and put back, since clearing the items can clear the text of a
                // DropDown combo.
                var text = c.Text;
                c.Items.Clear();
                // The layer box offers fields only in by-field mode; otherwise it offers no
                // suggestions and takes a free layer name.
                c.Items.AddRange(c == layer && !byField.Checked ? new object[0] : fields);
                c.Text = text;
            }
        }

        void Group(string id, params Control[][] rows)
        {
            // The height fits the rows: 22 plus 28 per row, so three rows give 106.
            var g = new GroupBox { Text = T(id), Location = new Point(10, _y), Size = new Size(450, 22 + 28 * rows.Length) };
            for (int i = 0; i < rows.Length; i++)
            {
                int x = 10;
                foreach (var c in rows[i])
                {
                    // The controls of a row run left to right with 6 pixels between them, and each
                    // row is 28 pixels below the one before.
                    c.Location = new Point(x, 18 + 28 * i);
                    x = c.Right + 6;
                    g.Controls.Add(c);
                }
            }
            Controls.Add(g);
            // The first group at 10 with one row (height 50) leaves _y at 66 for the next group.
            _y = g.Bottom + 6;
        }

        static Control[] Row(string id, Control c)
        {
            // A fixed 175-pixel caption lines up the controls of all rows in one column.
            return new[] { new Label { Text = T(id), Width = 175, TextAlign = ContentAlignment.MiddleLeft }, c };
        }

        static ComboBox Combo(string name, ComboBoxStyle style) { return new ComboBox { Name = name, DropDownStyle = style, Width = 250 }; }
        static CheckBox Check(string name, string id) { return new CheckBox { Name = name, Text = T(id), Width = 420 }; }
        static NumericUpDown Number(string name, int decimals, decimal min)
        {
            return new NumericUpDown { Name = name, DecimalPlaces = decimals, Minimum = min, Maximum = 100000, Width = 100 };
        }

        static string T(string id) { return TorsaTor_Text.Get(id); }
    }
}
