/*
 * Wraps the editor's prompts on the active drawing. EntitySelector asks for one entity, while
 * SSGet asks for a selection filtered by DXF type name or reads the pick-first set. Each keeps its
 * last prompt result in a public field for callers to read after the call.
 */
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Runtime;

namespace ZWLibrary
{
    // Asks for one entity; with a reject message only raster images are accepted.
    public class EntitySelector
    {
        readonly string _prompt, _reject;
        public PromptEntityResult SelectionResult;
        /// <summary>
        /// Read after AskForEntity, which fills SelectionResult.
        /// </summary>
        public ObjectId Selected => SelectionResult.ObjectId;

        public EntitySelector(string prompt, string rejectMessage)
        {
            _prompt = prompt;
            _reject = rejectMessage;
        }

        public ErrorStatus AskForEntity()
        {
            var opts = new PromptEntityOptions(_prompt);
            // The raster-only filter depends on the reject message: a null or empty message
            // accepts any entity.
            if (!string.IsNullOrEmpty(_reject))
            {
                opts.SetRejectMessage(_reject);
                // The true argument makes the match exact to RasterImage, so derived classes are
                // not accepted.
                opts.AddAllowedClass(typeof(RasterImage), true);
            }
            SelectionResult = Cmd.Doc.Editor.GetEntity(opts);
            // Any status but OK, whether cancel, none or error, is reported as UserBreak.
            return SelectionResult.Status == PromptStatus.OK ? ErrorStatus.OK : ErrorStatus.UserBreak;
        }
    }

    // A selection of the entities of one DXF type.
    public class SSGet
    {
        public PromptSelectionResult Result;

        public PromptStatus AskFor(string prompt, string dxfName)
        {
            // DxfCode.Start matches the entity's DXF type name, e.g. "IMAGE" for raster images.
            var filter = new SelectionFilter(new[] { new TypedValue((int)DxfCode.Start, dxfName) });
            Result = Cmd.Doc.Editor.GetSelection(new PromptSelectionOptions { MessageForAdding = prompt }, filter);
            return Result.Status;
        }

        // The pick-first set, or null when there is none.
        public static ObjectIdCollection GetActive()
        {
            var r = Cmd.Doc.Editor.SelectImplied();
            return r.Status == PromptStatus.OK ? new ObjectIdCollection(r.Value.GetObjectIds()) : null;
        }
    }
}
