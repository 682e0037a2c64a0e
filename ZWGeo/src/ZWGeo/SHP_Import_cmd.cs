/*
 * Runs the shapefile import command. DrawSHP creates a command object, whose Init runs the base
 * command checks and shows the import dialog. Then evaluate reads the chosen file, draws its
 * features and passes the drawn objects through layer, labeling and hatch decorators, and finalize
 * zooms to extents. The dialog's options are kept in a static field, so the next run of the
 * command opens with the previous choices.
 */
using System.Windows.Forms;
using GIS;
using GIS.CRC;
using GIS.Shp;
using ZWGeo;
using TORSATOR;
using ZwSoft.ZwCAD.Runtime;

namespace ZWGeo
{
    public class SHP_Import_cmd : ZWGeo_cmd
    {
        const string commandName = "Gis_Import";


        private SHP_Importer importer;
        
        public override string cmdname()
        {
            return commandName;
        }

        [CommandMethod(commandName)]
        public static void DrawSHP()
        {
            SHP_Import_cmd  cmd = new SHP_Import_cmd();
            // A cancelled dialog or a failed base check ends the command with nothing drawn and no
            // zoom.
            if (cmd.Init() != ErrorStatus.OK)
                return;
            
            cmd.evaluate();
            cmd.finalize();
        }
        
        /// <summary>
        /// Static, so the options outlive a single command object; defaults are created on first
        /// read.
        /// </summary>
        static SHP_Import_options _options;
        protected virtual SHP_Import_options Options
        {
            get
            {
                if (_options == null)
                    _options = new SHP_Import_Default_options();

                return _options;
            }
            set { _options = value; }
        }

        public override ErrorStatus Init()
        {
            ErrorStatus status = base.Init();
            if (status != ErrorStatus.OK)
                return status;

            var dlg = new TorsaTor_Import_dlg(NamedProjections.Read(ZWGeoApp.NamedProjectionsPath), ZWGeoApp.PrjFilesPath, ZWGeoApp.LibrariesPath);
            dlg.Options = Options;

            if (dlg.ShowDialog() != DialogResult.OK)
                return ErrorStatus.UserBreak;

            Options = dlg.Options;
            return ErrorStatus.OK;
        }

        private void evaluate()
        {
            importer = new SHP_Importer(Options.SelectedPath);
            importer.Options = Options;
            // If the importer fails to initialize, nothing is drawn or decorated, though finalize
            // still zooms to extents afterwards.
            if (importer.Initialize() != ErrorStatus.OK)
                return;

            importer.Evaluate();

            // Each of the three decorator getters may yield null when its option is off or does
            // not apply to the file.
            var decorators = new TorsaTorDecorators(importer.Drawn);
            decorators.Add(LayerDecorator);
            decorators.Add(LabelingDecorator);
            decorators.Add(FillDecorator);
            decorators.Evaluate();
        }

        private TorsaTorDecorator LayerDecorator
        {
            get
            {
                var layerOpts = Options.LayerOptions;
                
                if (layerOpts.Mode == SHP_Import_LayerOptions.LayeringMode.SingleLayer)
                    return new SHP_Importer_LayerDecorator(layerOpts.Layer);

                else if (layerOpts.Mode == SHP_Import_LayerOptions.LayeringMode.ByField)
                    return new SHP_Importer_ByFieldLayerDecorator(layerOpts.Layer, layerOpts.RandomColors);
                
                // Any other layering mode gives no layer decorator.
                return null;
            }
        }

        private TorsaTorDecorator LabelingDecorator
        {
            get
            {
                if (Options.DrawLabels == false)
                    return null;

                return new SHP_Importer_LabelingDecorator(Options.Labeling);
            }
        }

        private TorsaTorDecorator FillDecorator
        {
            get
            {
                if (Options.FillByHatches == false)
                    return null;

                // Hatch fill applies only to polygon shapefiles. This reads importer.sf, so it
                // needs evaluate to have built the importer first.
                if (importer.sf.FeatureType != DotSpatial.Data.FeatureType.Polygon)
                    return null;

                return new SHP_Importer_FillDecorator(Options.Hatching);
            }
        }

        private void finalize()
        {
            ZWLibrary.Zoom.Extends();
        }

       
    }
}
