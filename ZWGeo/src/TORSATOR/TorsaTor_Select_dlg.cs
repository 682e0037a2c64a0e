/*
 * The constructor reads every entity of the current space in the caller's transaction. It groups
 * the entities that have GIS data by table into ItemsByTable, then wires the combos into a chain:
 * choosing a table refills the fields, and choosing a field refills the operators and the value
 * suggestions. Every change reruns Check, which enables or disables OK. After OK, SelectedTable
 * names the table and Query() gives the expression to run on it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using TORSATOR.Layers;
using TORSATOR.Services;
using ZwSoft.ZwCAD.DatabaseServices;

namespace TORSATOR
{
    // Builds an attribute query over the GIS tables of the drawing: the user picks a table, then one of its fields, an
    // operator and a value (typed, or one of the field's values). Query() is a DataColumn expression: the value as an
    // invariant number for a number field, else in single quotes with each ' doubled. LIKE is offered for text fields
    // only, and OK needs a field, and a number for a number field.
    public class TorsaTor_Select_dlg : Form
    {
        /// <summary>
        /// The first six operators compare numbers as well as text. Take(6) drops LIKE, the last,
        /// for number fields.
        /// </summary>
        static readonly string[] operators = { "=", "<>", "<", "<=", ">", ">=", "LIKE" };
        readonly ComboBox tables = Combo("tables", 90, 12, 310, ComboBoxStyle.DropDownList), fields = Combo("fields", 12, 66, 150, ComboBoxStyle.DropDownList),
            operatorsList = Combo("operators", 170, 66, 80, ComboBoxStyle.DropDownList), value = Combo("value", 258, 66, 142, ComboBoxStyle.DropDown);
        readonly Button ok = new Button { Name = "ok", Location = new Point(214, 104), Size = new Size(90, 26), DialogResult = DialogResult.OK },
            cancel = new Button { Name = "cancel", Location = new Point(310, 104), Size = new Size(90, 26), DialogResult = DialogResult.Cancel };

        /// <summary>
        /// SortedDictionary keeps the table names in order, and the tables combo lists them in that
        /// order.
        /// </summary>
        public IDictionary<string, ShpEntities> ItemsByTable { get; } = new SortedDictionary<string, ShpEntities>();
        public string SelectedTable => tables.SelectedItem as string;

        public TorsaTor_Select_dlg(Transaction tr)
        {
            var space = (BlockTableRecord)tr.GetObject(HostApplicationServices.WorkingDatabase.CurrentSpaceId, OpenMode.ForRead);
            // Entities without GIS data, for which Create returns null, are left out.
            foreach (var table in space.Cast<ObjectId>().Select(id => new KeyValuePair<ObjectId, ShpEntity>(id, ShpEntityFactory.Create(id, tr)))
                .Where(e => e.Value != null).GroupBy(e => e.Value.Table))
                ItemsByTable[table.Key] = new ShpEntities(table.Key, table.ToList());

            Text = TorsaTor_Text.Get("IDS_Select_Dialog_Label");
            ok.Text = TorsaTor_Text.Get("IDS_Select_Button_Label");
            cancel.Text = TorsaTor_Text.Get("IDS_Cancel_Button_Label");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(412, 142);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.AddRange(new Control[] { Caption("IDS_Table_Label", 12, 15), tables, Caption("IDS_Property_Header_Label", 12, 46),
                Caption("IDS_Operator_Header_Label", 170, 46), Caption("IDS_Value_Header_Label", 258, 46), fields, operatorsList, value, ok, cancel });

            // These handlers are registered before Fill(tables), so selecting the first table
            // starts the chain of refills.
            tables.SelectedIndexChanged += (s, e) => Fill(fields, ItemsByTable[SelectedTable].Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            fields.SelectedIndexChanged += (s, e) =>
            {
                if (Field != null)
                {
                    // The previous operator is kept when the new list still has it. For example,
                    // LIKE on a text field becomes = after switching to a number field.
                    var op = operatorsList.SelectedItem ?? "=";
                    Fill(operatorsList, IsNumber ? operators.Take(6) : operators);
                    operatorsList.SelectedItem = operatorsList.Items.Contains(op) ? op : "=";
                    value.Items.Clear();
                    // The suggestions are the field's distinct non-null values, sorted and written
                    // as invariant text, so a number reads back through Number().
                    value.Items.AddRange(Field.Table.Rows.Cast<DataRow>().Select(r => r[Field]).Where(v => v != DBNull.Value).Distinct().OrderBy(v => v)
                        .Select(v => Convert.ToString(v, CultureInfo.InvariantCulture)).ToArray());
                }
                Check(s, e);
            };
            value.TextChanged += Check;
            Fill(tables, ItemsByTable.Keys);
            // With no table, and so no field, OK starts disabled.
            Check(this, EventArgs.Empty);
        }

        /// <summary>
        /// Field is null until a field is chosen, and IsNumber may only be read after it is set, as
        /// Check and the handler do.
        /// </summary>
        DataColumn Field => fields.SelectedItem == null ? null : ItemsByTable[SelectedTable].Table.Columns[(string)fields.SelectedItem];
        bool IsNumber => Field.DataType == typeof(double);

        public string Query()
        {
            // Value relies on OK having required a parsable number for a number field. "R" gives
            // text that parses back to the same double. For text, O'Brien becomes 'O''Brien'.
            var literal = IsNumber ? Number(value.Text).Value.ToString("R", CultureInfo.InvariantCulture) : "'" + value.Text.Replace("'", "''") + "'";
            return "[" + Field.ColumnName + "] " + operatorsList.SelectedItem + " " + literal;
        }

        void Check(object sender, EventArgs e)
        {
            ok.Enabled = Field != null && (!IsNumber || Number(value.Text) != null);
        }

        static double? Number(string text)
        {
            double d;
            // Parsing uses the invariant culture, so "2,5" is not a number here.
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : (double?)null;
        }

        static void Fill(ComboBox box, IEnumerable<string> items)
        {
            box.Items.Clear();
            box.Items.AddRange(items.ToArray());
            // Selecting the first item fires SelectedIndexChanged, which continues the chain of
            // refills.
            if (box.Items.Count > 0)
                box.SelectedIndex = 0;
        }

        static ComboBox Combo(string name, int x, int y, int width, ComboBoxStyle style)
        {
            return new ComboBox { Name = name, Location = new Point(x, y), Width = width, DropDownStyle = style };
        }

        static Label Caption(string id, int x, int y)
        {
            return new Label { Text = TorsaTor_Text.Get(id), Location = new Point(x, y), AutoSize = true };
        }
    }
}
