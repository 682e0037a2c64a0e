// Stand-in for the CAD host: the document tells when its pick-first set changes.
using System;

namespace ZwSoft.ZwCAD.ApplicationServices
{
    public partial class Document
    {
        public event EventHandler ImpliedSelectionChanged;
        internal void OnImpliedSelectionChanged() { ImpliedSelectionChanged?.Invoke(this, EventArgs.Empty); }
    }
}
