/*
 * Defines the SetActivePojection command, which lets the user pick a coordinate system in a dialog
 * and makes it the active CRS. The command creates an instance and runs Init, which sets an undo
 * mark and asks through the selector; Evaluate runs only when Init returns OK, and Finalize runs
 * on both paths. The dialog lists the named projections read from Configuration\Projections.cfg
 * beside the assembly, starting from the current active CRS.
 */
using System.IO;
using System.Reflection;
using DotSpatial.Projections;
using GIS.CRC;
using Library;
using ZW_CRS;
using ZwSoft.ZwCAD.Internal;
using ZwSoft.ZwCAD.Runtime;


namespace ProjectionSelector
{
    public class SetActiveSystem_cmd
    {
        ProjectionInfo _selectedSystem;

        [CommandMethod("SetActivePojection")]
        public static void SetActivePojection()
        {
            SetActiveSystem_cmd cmd = new SetActiveSystem_cmd();

            if (cmd.Init() != ErrorStatus.OK)
            {
                // This pairs with the SetUndoMark(true) call in Init, so it is needed even when
                // nothing was chosen.
                cmd.Finalize();
                return;
            }

            cmd.Evaluate();
            cmd.Finalize();
        }

        public SetActiveSystem_cmd(ProjectionInfo sys = null)
        {
            _selectedSystem = sys;
        }

        ErrorStatus Init()
        {
            ZwSoft.ZwCAD.Internal.Utils.SetUndoMark(true);

            ErrorStatus err = askForParams();
            if (err != ErrorStatus.OK)
                return err;

            return ErrorStatus.OK;
        }

        ICRCSelector selector
        {
            // Each access builds a new Texts, a new dialog selector and a fresh read of the
            // projections file.
            get
            {
                var texts = new Texts();
                return new CRCSelector_ByDlg(texts,
                    NamedProjections.Read(NamedProjectionsPath), ActiveCRS.CRS, texts.get("IDS_CRC_Select_button"));
            }
        }

        protected ErrorStatus askForParams()
        {
            _selectedSystem = selector.Ask();
            // A null choice becomes UserError, so the static command skips Evaluate.
            if (_selectedSystem == null)
                return ErrorStatus.UserError;

            return ErrorStatus.OK;
        }

        public ErrorStatus Evaluate()
        {
            // This covers callers that run Evaluate directly on an instance built without a
            // system.
            if (_selectedSystem == null)
                return ErrorStatus.NothingToDo;

            ActiveCRS.CRS = _selectedSystem;

            return ErrorStatus.OK;
        }

        string NamedProjectionsPath 
        { 
            get
            {
                string myDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                return myDir + @"\Configuration\Projections.cfg";
            }
        }

        void Finalize()
        {
            ZwSoft.ZwCAD.Internal.Utils.SetUndoMark(false);
        }
    }
}
