/*
 * Runs the GML_Import command: it picks a file, asks whether to draw inverted, hands both to a
 * GML_Importer, then zooms to extents. The static entry point creates an instance, and its
 * constructor builds the importer with a text-file log. Each later step runs only while the
 * earlier one returns ErrorStatus.OK. A cancelled file dialog or keyword prompt ends the command
 * before anything is imported or zoomed.
 */
using System;
using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using GIS;
using GIS.Utils;
using TORSATOR.Services;
using Library;
using TORSATOR;
using TORSATOR.Layers;
using ZWGeo;
using System.Windows.Forms;
using ZwSoft.ZwCAD.ApplicationServices.Core;
using ZwSoft.ZwCAD.EditorInput;
using ZWLibrary;

namespace TORSATOR
{
	internal class GML_Import_cmd : Gis_cmd, IGis_cmd
	{
        private GML_Importer importer;
        ITextProvider _texts;

        private const string commandName = "GML_Import";
        public override String cmdname()
        {
            return commandName;
        }
        [CommandMethod(commandName)]
        public static void GML_Import()
        {
            var c = new GML_Import_cmd();

            if (c.initialize() != ErrorStatus.OK)
            {
                return;
            }
            c.evaluate();
            c.finalize();
        }

        private GML_Import_cmd()
        {
            // The log is written to GMLImport.log under ZWGeoApp.AppData and wrapped with the
            // command name before the importer receives it.
            var log = new GisImport_Log(newLog(), commandName);
            importer = new GML_Importer(ref log, true);
            _texts = new TorsaTor_Text();
        }

        private Logger newLog()
        {
            return new Logger_TxtFile(logPath);
        }
        private String logPath
        {
            get
            {
                return ZWGeoApp.AppData + "\\GMLImport.log";
            }
        }

        protected override ErrorStatus initialize()
        {
            var r = base.initialize();
            if (r != ErrorStatus.OK)
            {
                return r;
            }

            // No filter is set, so any file can be picked; DefaultExt only adds the GML extension
            // when a typed name has none.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.DefaultExt = "GML";

            if (ofd.ShowDialog() != DialogResult.OK)
            {
                ofd.Dispose();
                return ErrorStatus.Cancel;
            }

            Path = ofd.FileName;
            ofd.Dispose();

            r = askForInverted();

            if (r != ErrorStatus.OK)
            {
                return r;
            }

            return ErrorStatus.OK;
        }

        private ErrorStatus askForInverted()
        {
            var opts = new PromptKeywordOptions(_texts.get("IDS_GML_AskForInverted"));
            opts.AllowNone = false;
            // Arbitrary input is accepted, so typed text that is not the inverted keyword leads to
            // normal drawing rather than to an error.
            opts.AllowArbitraryInput = true;
            opts.Keywords.Add(_texts.get("IDS_GML_AskForInverted_NormalKWord"));
            opts.Keywords.Add(_texts.get("IDS_GML_AskForInverted_InvertedKWord"));
            opts.Keywords.Default = _texts.get("IDS_GML_AskForInverted_NormalKWord");

            var r = ZwSoft.ZwCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.GetKeywords(opts);
            // Keyword is accepted as well as OK because choosing one of the listed keywords
            // reports that status.
            if (r.Status != PromptStatus.OK && r.Status != PromptStatus.Keyword)
            {
                return ErrorStatus.Cancel;
            }

            DrawInverted = r.StringResult == _texts.get("IDS_GML_AskForInverted_InvertedKWord");
            return ErrorStatus.OK;
        }

        private String Path { get; set; }
        public Boolean DrawInverted { get; private set; }

        private void evaluate()
        {
            importer.Inverted = DrawInverted;
            importer.Path = Path;
            importer.Evaluate();
        }

        private void finalize()
        {
            // This runs only after evaluate, so a cancelled command leaves the view unchanged.
            Zoom.Extends();
        }
    }
}
