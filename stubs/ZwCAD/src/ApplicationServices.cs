// Stand-in for the CAD host: the application, its document collection and documents.
using System;
using System.Collections.Generic;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Geometry;

namespace ZwSoft.ZwCAD.ApplicationServices
{
    public static partial class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
    }

    public partial class DocumentCollectionEventArgs : EventArgs
    {
        public Document Document { get; }
        public DocumentCollectionEventArgs(Document doc) { Document = doc; }
    }

    public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);

    public partial class DocumentCollection
    {
        readonly List<Document> _docs = new List<Document>();
        /// <summary>
        /// Plug-ins can only read the active drawing in this stub; the CAD host's MdiActiveDocument
        /// can also be set to switch drawings.
        /// </summary>
        public Document MdiActiveDocument { get; private set; }
        public event DocumentCollectionEventHandler DocumentCreated;
        public event DocumentCollectionEventHandler DocumentActivated;

        public Document GetDocument(Database db) { return _docs.Find(d => d.Database == db); }

        // Opens a new empty drawing and makes it the active one.
        internal Document Open()
        {
            var doc = new Document();
            _docs.Add(doc);
            MdiActiveDocument = doc;
            DocumentCreated?.Invoke(this, new DocumentCollectionEventArgs(doc));
            DocumentActivated?.Invoke(this, new DocumentCollectionEventArgs(doc));
            return doc;
        }

        internal void Close(Document doc)
        {
            _docs.Remove(doc);
            doc.Database.TransactionManager.AbortAll();
            if (MdiActiveDocument == doc)
                MdiActiveDocument = _docs.Count == 0 ? null : _docs[_docs.Count - 1];
        }
    }

    public partial class Document
    {
        public Database Database { get; } = new Database();
        public Editor Editor { get; }
        public event EventHandler ViewChanged;
        public event EventHandler ImpliedSelectionChanged;
        internal ViewTableRecord View = new ViewTableRecord { CenterPoint = new Point2d(0, 0), Width = 400, Height = 300 };

        internal Document() { Editor = new Editor(this); }

        public DocumentLock LockDocument() { return new DocumentLock(); }

        internal void SetView(ViewTableRecord view)
        {
            View = new ViewTableRecord { CenterPoint = view.CenterPoint, Width = view.Width, Height = view.Height };
            ViewChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void OnImpliedSelectionChanged() { ImpliedSelectionChanged?.Invoke(this, EventArgs.Empty); }
    }

    // The host runs one command at a time, so a lock has nothing to hold off.
    public partial class DocumentLock : IDisposable
    {
        public void Dispose() { }
    }
}

namespace ZwSoft.ZwCAD.ApplicationServices.Core
{
    public static partial class Application
    {
        public static DocumentCollection DocumentManager => ApplicationServices.Application.DocumentManager;
    }
}
