using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Runtime;

namespace ZWLibrary
{
    // The base of every command: its names, and a transaction on the active drawing.
    public abstract class Cmd
    {
        protected Transaction tr;

        public abstract string cmdname();
        public abstract string helpID();
        public abstract string helppath();

        // A command runs only on an active drawing.
        public virtual ErrorStatus Init()
        {
            return Doc == null ? ErrorStatus.NoDocument : ErrorStatus.OK;
        }

        protected void startTransaction()
        {
            tr = Doc.Database.TransactionManager.StartTransaction();
        }

        internal static Document Doc => Application.DocumentManager.MdiActiveDocument;
    }

    // The base of whatever draws into a transaction; Drawn keeps the ids it created, in order.
    public abstract class Drawable
    {
        protected Transaction Tr;
        public ObjectIdCollection Drawn = new ObjectIdCollection();

        protected Drawable(Transaction tr)
        {
            Tr = tr;
        }

        public abstract ErrorStatus Draw();

        public abstract int ItemsCount();
    }
}
