// Stand-in for the CAD host: LIST's line for each layer of the drawing, with its colour index.
using ZwSoft.ZwCAD.DatabaseServices;

namespace CadHost
{
    public partial class Session
    {
        void ListLayers()
        {
            var db = Document.Database;
            foreach (var id in (LayerTable)db.LayerTableId.Object)
            {
                var layer = (LayerTableRecord)id.Object;
                Print("Layer \"" + layer.Name + "\" color=" + layer.Color.ColorIndex + "\n");
            }
        }
    }
}
