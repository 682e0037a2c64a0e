// Stand-in for the CAD host: the in-memory drawing (Database), its transactions, block table and
// dictionaries.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ZwSoft.ZwCAD.Geometry;

namespace ZwSoft.ZwCAD.DatabaseServices
{
    public partial class Database
    {
        long _nextHandle;
        public TransactionManager TransactionManager { get; }
        public ObjectId BlockTableId { get; }
        public ObjectId CurrentSpaceId { get; }
        internal ObjectId ImageDictionaryId;
        public event ObjectErasedEventHandler ObjectErased;
        public event ObjectEventHandler ObjectAppended;

        // A new drawing holds a block table with an empty model space.
        public Database()
        {
            TransactionManager = new TransactionManager();
            var bt = new BlockTable();
            BlockTableId = Add(bt, ObjectId.Null);
            CurrentSpaceId = bt.Add(new BlockTableRecord { Name = BlockTableRecord.ModelSpace });
        }

        // Makes obj part of this drawing; the open transaction drops it again unless committed.
        internal ObjectId Add(DBObject obj, ObjectId owner, Action detach = null)
        {
            if (obj.Database != null)
                throw new InvalidOperationException("eAlreadyInDb");
            obj.Database = this;
            obj.Handle = ++_nextHandle;
            obj.OwnerId = owner;
            TransactionManager.RecordUndo(() => { detach?.Invoke(); obj.Drop(); });
            ObjectAppended?.Invoke(this, new ObjectEventArgs(obj));
            return obj.ObjectId;
        }

        internal void OnErased(DBObject obj, bool erased)
        {
            ObjectErased?.Invoke(this, new ObjectErasedEventArgs(obj, erased));
        }

        internal BlockTableRecord ModelSpace => (BlockTableRecord)CurrentSpaceId.Object;

        internal IEnumerable<Entity> ModelSpaceEntities => ModelSpace.Entities;

        Extents3d Extents
        {
            get
            {
                var e = new Extents3d();
                foreach (var ent in ModelSpaceEntities)
                    e.AddExtents(ent.GeomExtents);
                return e;
            }
        }

        // The extents of model space (empty values when it holds nothing).
        public Point3d Extmin => Extents.MinPoint;
        public Point3d Extmax => Extents.MaxPoint;
    }

    public static partial class HostApplicationServices
    {
        public static Database WorkingDatabase => ApplicationServices.Application.DocumentManager.MdiActiveDocument?.Database;
    }

    public partial class TransactionManager
    {
        internal readonly List<Transaction> Open = new List<Transaction>();
        public Transaction TopTransaction => Open.Count == 0 ? null : Open[Open.Count - 1];

        public Transaction StartTransaction()
        {
            var tr = new Transaction(this);
            Open.Add(tr);
            return tr;
        }

        internal void RecordUndo(Action undo)
        {
            TopTransaction?.Undo.Add(undo);
        }

        // Ends tr and every transaction started inside it; a commit hands its undo list to the
        // enclosing transaction, an abort runs it backwards.
        internal void End(Transaction tr, bool commit)
        {
            int i = Open.IndexOf(tr);
            if (i < 0)
                return;
            for (int j = Open.Count - 1; j > i; j--)
                End(Open[j], false);
            Open.RemoveAt(i);
            if (commit)
                TopTransaction?.Undo.AddRange(tr.Undo);
            else
                for (int j = tr.Undo.Count - 1; j >= 0; j--)
                    tr.Undo[j]();
            tr.Undo.Clear();
        }

        internal void AbortAll()
        {
            while (Open.Count > 0)
                End(Open[0], false);
        }
    }

    // GetObject gives the live object; Commit keeps what was done; Dispose without Commit drops
    // the objects the transaction added and undoes its erases. A second Dispose does nothing.
    public partial class Transaction : IDisposable
    {
        readonly TransactionManager _manager;
        internal readonly List<Action> Undo = new List<Action>();
        internal Transaction(TransactionManager manager) { _manager = manager; }

        public DBObject GetObject(ObjectId id, OpenMode mode) { return GetObject(id, mode, false); }

        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased)
        {
            if (id.IsNull)
                throw new InvalidOperationException("eNullObjectId");
            if (id.Object.IsErased && !openErased)
                throw new InvalidOperationException("eWasErased");
            return id.Object;
        }

        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
            if (add && obj.Database == null)
                throw new InvalidOperationException("eNotInDatabase");
        }

        public void Commit() { _manager.End(this, true); }
        public void Abort() { _manager.End(this, false); }
        public void Dispose() { _manager.End(this, false); }
    }

    public partial class BlockTable : DBObject, IEnumerable<ObjectId>
    {
        readonly Dictionary<string, ObjectId> _records = new Dictionary<string, ObjectId>(StringComparer.OrdinalIgnoreCase);

        public bool Has(string name) { return _records.ContainsKey(name) && !_records[name].IsErased; }
        public ObjectId this[string name] => _records[name];

        public ObjectId Add(BlockTableRecord record)
        {
            if (Has(record.Name))
                throw new InvalidOperationException("eDuplicateRecordName");
            var id = Database.Add(record, ObjectId, () => _records.Remove(record.Name));
            _records[record.Name] = id;
            return id;
        }

        public IEnumerator<ObjectId> GetEnumerator() { return _records.Values.Where(i => !i.IsErased).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public partial class BlockTableRecord : DBObject, IEnumerable<ObjectId>
    {
        public const string ModelSpace = "*Model_Space";
        readonly List<ObjectId> _entities = new List<ObjectId>();
        public string Name { get; set; }
        public Point3d Origin { get; set; }

        public ObjectId AppendEntity(Entity entity)
        {
            var id = Database.Add(entity, ObjectId, () => _entities.Remove(entity.ObjectId));
            _entities.Add(id);
            return id;
        }

        // The entities that are not erased, in drawing order.
        internal IEnumerable<Entity> Entities => _entities.Where(i => !i.IsErased).Select(i => (Entity)i.Object).ToList();

        public IEnumerator<ObjectId> GetEnumerator() { return _entities.Where(i => !i.IsErased).ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    // An insert of a block record; BlockTransform maps the record's geometry to its place.
    public partial class BlockReference : Entity
    {
        Matrix3d _transform;
        public ObjectId BlockTableRecord { get; }

        public BlockReference(Point3d position, ObjectId blockTableRecordId)
        {
            BlockTableRecord = blockTableRecordId;
            _transform = Matrix3d.Displacement(position.GetAsVector());
        }

        BlockTableRecord Record => (BlockTableRecord)BlockTableRecord.Object;

        public Matrix3d BlockTransform => _transform * Matrix3d.Displacement(-Record.Origin.GetAsVector());

        public Point3d Position
        {
            get { return Point3d.Origin.TransformBy(_transform); }
            set { _transform = Matrix3d.Displacement(value - Position) * _transform; }
        }

        public override Extents3d GeomExtents
        {
            get
            {
                var e = new Extents3d();
                foreach (var ent in Record.Entities)
                    e.AddExtents(ent.GeomExtents);
                if (e.IsEmpty)
                    e.AddPoint(Record.Origin);
                e.TransformBy(BlockTransform);
                return e;
            }
        }

        public override void TransformBy(Matrix3d transform) { _transform = transform * _transform; }

        internal override string ListDetails() { return "block=" + Record.Name; }
    }

    public partial class DBDictionary : DBObject, IEnumerable<DBDictionaryEntry>
    {
        readonly Dictionary<string, ObjectId> _entries = new Dictionary<string, ObjectId>(StringComparer.OrdinalIgnoreCase);

        public bool Contains(string key) { return _entries.ContainsKey(key) && !_entries[key].IsErased; }
        public ObjectId GetAt(string key) { return _entries[key]; }

        public ObjectId SetAt(string key, DBObject value)
        {
            var id = value.Database == null ? Database.Add(value, ObjectId, () => _entries.Remove(key)) : value.ObjectId;
            _entries[key] = id;
            return id;
        }

        public IEnumerator<DBDictionaryEntry> GetEnumerator()
        {
            return _entries.Where(e => !e.Value.IsErased).Select(e => new DBDictionaryEntry(e.Key, e.Value)).ToList().GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public partial struct DBDictionaryEntry
    {
        public string Key { get; }
        public ObjectId Value { get; }
        public DBDictionaryEntry(string key, ObjectId value) { Key = key; Value = value; }
    }
}
