using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using TORSATOR.Services;
using ZwSoft.ZwCAD.DatabaseServices;

namespace TORSATOR.Layers
{
    // The GIS entities of one table (feature type) with their attribute data as a DataTable named after it: a column
    // per field, in the order the fields first appear, of numbers (double) when every value of the field is one, else
    // of text; a row per entity, a ShpRow that keeps the entity's id; no value where the entity lacks the field.
    public class ShpEntities
    {
        public DataTable Table { get; } = new ShpTable();

        public ShpEntities(string table, List<KeyValuePair<ObjectId, ShpEntity>> entities)
        {
            Table.TableName = table;
            foreach (var field in entities.SelectMany(e => e.Value.Values.Keys).Distinct())
                Table.Columns.Add(field, entities.All(e => !e.Value.Values.ContainsKey(field) || e.Value.Values[field] is double) ? typeof(double) : typeof(string));
            foreach (var e in entities)
            {
                var row = (ShpRow)Table.NewRow();
                row.Id = e.Key;
                foreach (var v in e.Value.Values)
                    row[v.Key] = Table.Columns[v.Key].DataType == typeof(double) ? v.Value : Convert.ToString(v.Value, CultureInfo.InvariantCulture);
                Table.Rows.Add(row);
            }
        }
    }

    public class ShpRow : DataRow
    {
        public ObjectId Id;
        internal ShpRow(DataRowBuilder builder) : base(builder) { }
    }

    class ShpTable : DataTable
    {
        protected override Type GetRowType() { return typeof(ShpRow); }
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ShpRow(builder); }
    }
}
