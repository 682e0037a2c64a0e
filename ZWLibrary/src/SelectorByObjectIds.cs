using System.Linq;
using ZwSoft.ZwCAD.DatabaseServices;

namespace ZWLibrary
{
    // Makes the ids the pick-first set: the selection that the next command and the palettes see.
    public static class SelectorByObjectIds
    {
        public static void Select(ObjectIdCollection ids)
        {
            Cmd.Doc.Editor.SetImpliedSelection(ids.Cast<ObjectId>().ToArray());
        }
    }
}
