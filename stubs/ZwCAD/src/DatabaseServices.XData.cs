// Stand-in for the CAD host: extended entity data (XData) under registered application names, the
// symbol tables of blocks, layers and registered applications, and their part of LIST.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ZwSoft.ZwCAD.DatabaseServices
{
    public partial class ResultBuffer
    {
        readonly List<TypedValue> _values = new List<TypedValue>();
        public ResultBuffer(params TypedValue[] values) { _values.AddRange(values); }
        public void Add(TypedValue value) { _values.Add(value); }
        public TypedValue[] AsArray() { return _values.ToArray(); }
    }

    public partial class DBObject
    {
        const int RegAppCode = 1001;
        // Per application its values; replaced as a whole on each change, so clones share nothing that changes.
        Dictionary<string, TypedValue[]> _xdata = new Dictionary<string, TypedValue[]>(StringComparer.OrdinalIgnoreCase);

        // Replaces the section of one application: its 1001 name, then its values (the plug-ins write
        // one section at a time). The application must be registered in the drawing's RegAppTable.
        public ResultBuffer XData
        {
            set
            {
                var values = value.AsArray();
                if (values.Length == 0 || values[0].TypeCode != RegAppCode || values.Skip(1).Any(v => v.TypeCode == RegAppCode))
                    throw new InvalidOperationException("eBadDxfSequence");
                var app = (string)values[0].Value;
                if (Database != null && !((RegAppTable)Database.RegAppTableId.Object).Has(app))
                    throw new InvalidOperationException("eRegappIdNotFound");
                var old = _xdata;
                _xdata = new Dictionary<string, TypedValue[]>(_xdata, StringComparer.OrdinalIgnoreCase) { [app] = values.Skip(1).ToArray() };
                Database?.TransactionManager.RecordUndo(() => _xdata = old);
            }
        }

        // The application's section (1001 name, then its values), null when the object has none.
        public ResultBuffer GetXDataForApplication(string applicationName)
        {
            TypedValue[] values;
            return _xdata.TryGetValue(applicationName, out values) ? new ResultBuffer(new[] { new TypedValue(RegAppCode, applicationName) }.Concat(values).ToArray()) : null;
        }

        // What LIST shows of each section: xdata APP: "text" 1.5 ...
        internal string ListData()
        {
            return string.Join(" ", _xdata.Select(app => "xdata " + app.Key + ":" + string.Concat(app.Value.Select(v =>
                " " + (v.Value is string ? "\"" + v.Value + "\"" : Convert.ToString(v.Value, CultureInfo.InvariantCulture))))));
        }
    }

    public abstract partial class SymbolTableRecord : DBObject
    {
        public string Name { get; set; }
    }

    // Records by name (case-insensitive).
    public abstract partial class SymbolTable : DBObject, IEnumerable<ObjectId>
    {
        readonly Dictionary<string, ObjectId> _records = new Dictionary<string, ObjectId>(StringComparer.OrdinalIgnoreCase);

        public bool Has(string name) { return _records.ContainsKey(name) && !_records[name].IsErased; }

        public ObjectId Add(SymbolTableRecord record)
        {
            if (Has(record.Name))
                throw new InvalidOperationException("eDuplicateRecordName");
            var id = Database.Add(record, () => _records.Remove(record.Name));
            _records[record.Name] = id;
            return id;
        }

        public IEnumerator<ObjectId> GetEnumerator() { return _records.Values.Where(i => !i.IsErased).ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public partial class LayerTable : SymbolTable { }
    public partial class LayerTableRecord : SymbolTableRecord { }
    public partial class RegAppTable : SymbolTable { }
    public partial class RegAppTableRecord : SymbolTableRecord { }

    public partial class Database
    {
        ObjectId _layerTableId, _regAppTableId;

        // The tables are made on first use (the layer table with layer "0"), and again if a dropped
        // transaction took them away.
        public ObjectId LayerTableId => Table<LayerTable, LayerTableRecord>(ref _layerTableId, "0");
        public ObjectId RegAppTableId => Table<RegAppTable, RegAppTableRecord>(ref _regAppTableId, "ACAD");

        ObjectId Table<T, R>(ref ObjectId id, string first) where T : SymbolTable, new() where R : SymbolTableRecord, new()
        {
            if (id.IsNull || id.IsErased)
            {
                var table = new T();
                id = Add(table);
                table.Add(new R { Name = first });
            }
            return id;
        }
    }
}
