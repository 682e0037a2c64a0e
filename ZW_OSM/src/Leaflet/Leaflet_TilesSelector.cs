/*
 * Finds raster images in the active drawing and prompts the user to pick one: Select locks the
 * document, filters every entity whose DXF start type is IMAGE and returns their ids, while
 * AskForOSM_Tile leaves the prompting to an EntitySelector.
 */
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.ApplicationServices;
using ZWLibrary;

namespace ZW_OSM.Leaflet {
    class Leaflet_TilesSelector {
        internal ObjectIdCollection Select(ZwSoft.ZwCAD.Geometry.Point3d px) {
            var doc = Application.DocumentManager.MdiActiveDocument;
            using (doc.LockDocument())
            {
                Editor acDocEd = doc.Editor;
                var typedValue = new TypedValue[1];
                typedValue.SetValue(new TypedValue((int)DxfCode.Start, "IMAGE"), 0);

                SelectionFilter filter = new SelectionFilter(typedValue);
                var sp = acDocEd.SelectAll(filter);
                // SelectAll yields a null Value when nothing matches, so callers get null rather
                // than an empty collection and must check for it.
                if (sp.Value == null) {
                    return null;
                }

                return new ObjectIdCollection(sp.Value.GetObjectIds());


            }
        }

        internal static PromptEntityResult AskForOSM_Tile(
            string prompt,
            string rejectedMsg
        ) {
            EntitySelector es = new EntitySelector(prompt, rejectedMsg);
            es.AskForEntity();
            return es.SelectionResult;

        }
    }
}
