// Stand-in for the CAD host: whether an entity is in the pick-first set (LIST marks it "selected").
using System.Linq;
using ZwSoft.ZwCAD.DatabaseServices;

namespace ZwSoft.ZwCAD.EditorInput
{
    public partial class Editor
    {
        internal bool IsImplied(ObjectId id) { return _implied.Contains(id); }
    }
}
