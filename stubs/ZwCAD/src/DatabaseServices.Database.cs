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

        // A new drawing holds a block table with an empty model space.
        public Database()
        {
            TransactionManager = new TransactionManager();
            var bt = new BlockTable();
            BlockTableId = Add(bt);
            CurrentSpaceId = bt.Add(new BlockTableRecord { Name = BlockTableRecord.ModelSpace });
        }

        // Makes obj part of this drawing; the open transaction drops it again unless committed.
        internal ObjectId Add(DBObject obj, Action detach = null)
        {
            if (obj.Database != null)
                throw new InvalidOperationException("eAlreadyInDb");
            obj.Database = this;
            obj.Handle = ++_nextHandle;
            TransactionManager.RecordUndo(() => { detach?.Invoke(); obj.Drop(); });
            return obj.ObjectId;
        }

        internal void OnErased(DBObject obj)
        {
            ObjectErased?.Invoke(this, new ObjectErasedEventArgs(obj, true));
        }

        internal IEnumerable<Entity> ModelSpaceEntities => ((BlockTableRecord)CurrentSpaceId.Object).Entities;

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

        public DBObject GetObject(ObjectId id, OpenMode mode)
        {
            if (id.IsNull)
                throw new InvalidOperationException("eNullObjectId");
            if (id.Object.IsErased)
                throw new InvalidOperationException("eWasErased");
            return id.Object;
        }

        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
            if (add && obj.Database == null)
                throw new InvalidOperationException("eNotInDatabase");
        }

        public void Commit() { _manager.End(this, true); }
        public void Dispose() { _manager.End(this, false); }
    }

    public partial class BlockTable : SymbolTable { }

    public partial class BlockTableRecord : SymbolTableRecord, IEnumerable<ObjectId>
    {
        public const string ModelSpace = "*Model_Space";
        readonly List<ObjectId> _entities = new List<ObjectId>();

        public ObjectId AppendEntity(Entity entity)
        {
            var id = Database.Add(entity, () => _entities.Remove(entity.ObjectId));
            _entities.Add(id);
            return id;
        }

        // The entities that are not erased, in drawing order.
        internal IEnumerable<Entity> Entities => this.Select(i => (Entity)i.Object);

        public IEnumerator<ObjectId> GetEnumerator() { return _entities.Where(i => !i.IsErased).ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    // An insert of a block record (its origin at 0,0,0); BlockTransform maps the record's geometry to its place.
    public partial class BlockReference : Entity
    {
        readonly ObjectId _record;

        public BlockReference(Point3d position, ObjectId blockTableRecordId)
        {
            _record = blockTableRecordId;
            BlockTransform = Matrix3d.Displacement(position.GetAsVector());
        }

        BlockTableRecord Record => (BlockTableRecord)_record.Object;

        public Matrix3d BlockTransform { get; private set; }

        public Point3d Position
        {
            get { return Point3d.Origin.TransformBy(BlockTransform); }
            set { BlockTransform = Matrix3d.Displacement(value - Position) * BlockTransform; }
        }

        public override Extents3d GeomExtents
        {
            get
            {
                var e = new Extents3d();
                foreach (var ent in Record.Entities)
                    e.AddExtents(ent.GeomExtents);
                if (e.IsEmpty)
                    e.AddPoint(Point3d.Origin);
                e.TransformBy(BlockTransform);
                return e;
            }
        }

        public override void TransformBy(Matrix3d transform) { BlockTransform = transform * BlockTransform; }

        internal override string ListDetails() { return "block=" + Record.Name; }
    }

    public partial class DBDictionary : DBObject
    {
        readonly Dictionary<string, ObjectId> _entries = new Dictionary<string, ObjectId>(StringComparer.OrdinalIgnoreCase);

        public bool Contains(string key) { return _entries.ContainsKey(key) && !_entries[key].IsErased; }
        public ObjectId GetAt(string key) { return _entries[key]; }

        public ObjectId SetAt(string key, DBObject value)
        {
            var id = value.Database == null ? Database.Add(value, () => _entries.Remove(key)) : value.ObjectId;
            _entries[key] = id;
            return id;
        }

        // The key of the entry that holds id; "" when none does.
        internal string KeyOf(ObjectId id) { return id.IsErased ? "" : _entries.FirstOrDefault(e => e.Value == id).Key ?? ""; }
    }
}
