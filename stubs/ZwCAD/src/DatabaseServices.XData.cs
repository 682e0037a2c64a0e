// Stand-in for the CAD host: extended entity data (XData) under registered application names, the
// symbol tables of layers and registered applications, and their part of LIST.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ZwSoft.ZwCAD.DatabaseServices
{
    public partial class ResultBuffer : IEnumerable<TypedValue>, IDisposable
    {
        readonly List<TypedValue> _values = new List<TypedValue>();
        public ResultBuffer() { }
        public ResultBuffer(params TypedValue[] values) { _values.AddRange(values); }
        public void Add(TypedValue value) { _values.Add(value); }
        public TypedValue[] AsArray() { return _values.ToArray(); }
        public void Dispose() { }
        public IEnumerator<TypedValue> GetEnumerator() { return _values.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _values.GetEnumerator(); }
    }

    public partial class DBObject
    {
        const int RegAppCode = 1001;
        // Per application its values; replaced as a whole on each change, so clones share nothing that changes.
        Dictionary<string, TypedValue[]> _xdata = new Dictionary<string, TypedValue[]>(StringComparer.OrdinalIgnoreCase);

        // Get: every application's section (1001 name, then its values), null when none.
        // Set: replaces the sections of the applications named (a name with no values removes its section);
        // an application must be registered in the drawing's RegAppTable.
        public ResultBuffer XData
        {
            get { return Sections(_xdata.Keys); }
            set
            {
                var data = new Dictionary<string, TypedValue[]>(_xdata, StringComparer.OrdinalIgnoreCase);
                var values = value.AsArray();
                for (int i = 0; i < values.Length; )
                {
                    if (values[i].TypeCode != RegAppCode)
                        throw new InvalidOperationException("eBadDxfSequence");
                    var app = (string)values[i].Value;
                    if (Database != null && !((RegAppTable)Database.RegAppTableId.Object).Has(app))
                        throw new InvalidOperationException("eRegappIdNotFound");
                    int end = Array.FindIndex(values, i + 1, v => v.TypeCode == RegAppCode);
                    if (end < 0) end = values.Length;
                    if (end == i + 1) data.Remove(app); else data[app] = values.Skip(i + 1).Take(end - i - 1).ToArray();
                    i = end;
                }
                var old = _xdata;
                _xdata = data;
                Database?.TransactionManager.RecordUndo(() => _xdata = old);
            }
        }

        // The application's section, null when the object has none.
        public ResultBuffer GetXDataForApplication(string applicationName)
        {
            return _xdata.ContainsKey(applicationName) ? Sections(new[] { applicationName }) : null;
        }

        ResultBuffer Sections(IEnumerable<string> apps)
        {
            var values = apps.SelectMany(a => new[] { new TypedValue(RegAppCode, a) }.Concat(_xdata[a])).ToArray();
            return values.Length == 0 ? null : new ResultBuffer(values);
        }

        // LIST shows each section: xdata APP: "text" 1.5 ...
        partial void AddListData(ref string text)
        {
            foreach (var app in _xdata)
                text += (text == "" ? "" : " ") + "xdata " + app.Key + ":" + string.Concat(app.Value.Select(v =>
                    " " + (v.Value is string ? "\"" + v.Value + "\"" : Convert.ToString(v.Value, CultureInfo.InvariantCulture))));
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
        public ObjectId this[string name] => _records[name];

        public ObjectId Add(SymbolTableRecord record)
        {
            if (Has(record.Name))
                throw new InvalidOperationException("eDuplicateRecordName");
            var id = Database.Add(record, ObjectId, () => _records.Remove(record.Name));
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
                id = Add(table, ObjectId.Null);
                table.Add(new R { Name = first });
            }
            return id;
        }
    }
}
