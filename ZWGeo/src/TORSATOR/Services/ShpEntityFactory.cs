using System.Collections.Generic;
using System.Globalization;
using ZwSoft.ZwCAD.DatabaseServices;

namespace TORSATOR.Services
{
    // The attribute data of a GIS entity: the table (feature type) of its feature and the feature's field
    // values in field order, each a double (a number) or a string (text). The entity keeps it as XData under
    // AppName: the table (1000), then for each field its name (1000) and its value (1040 real or 1000 text).
    public class ShpEntity
    {
        public const string AppName = "TORSATOR_GIS";
        const int App = 1001, Text = 1000, Real = 1040;

        public string Table { get; }
        public Dictionary<string, object> Values { get; }

        public ShpEntity(string table, Dictionary<string, object> values)
        {
            Table = table;
            Values = values;
        }

        // A field value read as text: a finite number when it reads as one and back as the same text, else the text.
        public static object Value(string text)
        {
            double d;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d) && !double.IsNaN(d) && !double.IsInfinity(d)
                && d.ToString("R", CultureInfo.InvariantCulture) == text ? (object)d : text;
        }

        // Attaches the data to an entity of the drawing, open for write; registers AppName when the drawing lacks it.
        public void Write(Entity entity, Transaction tr)
        {
            TorsaTorDecorator.AddRecord<RegAppTableRecord>(entity.Database.RegAppTableId, AppName, tr);
            var data = new ResultBuffer(new TypedValue(App, AppName), new TypedValue(Text, Table));
            foreach (var v in Values)
            {
                data.Add(new TypedValue(Text, v.Key));
                data.Add(v.Value is double ? new TypedValue(Real, v.Value) : new TypedValue(Text, v.Value.ToString()));
            }
            entity.XData = data;
        }
    }

    public static class ShpEntityFactory
    {
        // The entity's GIS data; null for an entity that carries none.
        public static ShpEntity Create(ObjectId id, Transaction tr)
        {
            var data = tr.GetObject(id, OpenMode.ForRead).GetXDataForApplication(ShpEntity.AppName)?.AsArray();
            if (data == null || data.Length < 2)
                return null;
            var values = new Dictionary<string, object>();
            for (int i = 2; i + 1 < data.Length; i += 2)
                values[(string)data[i].Value] = data[i + 1].Value;
            return new ShpEntity((string)data[1].Value, values);
        }
    }
}
