/*
 * Registers the WFS_Import command. It checks that the command may start, then opens the WFS
 * import dialog with the TorsaTor texts, the configured WFS servers, the named projections, the
 * active drawing's CRS and a log written to WFSImport.log in the app data folder. The dialog does
 * the download and drawing; the command ends when the dialog closes.
 */
using ZwSoft.ZwCAD.Runtime;
using ZWLibrary;
using GIS.Utils;
using GIS.CRC;
using Library;
using TORSATOR;
using TORSATOR.WFS;
using WFS;
using WMS;

namespace ZWGeo
{
    class Import_cmd : Gis_cmd
    {
        const string commandName = "WFS_Import";

        public override string cmdname()
        {
            return commandName;
        }

        /// <summary>
        /// Built anew on every read from the configuration files under the application path.
        /// </summary>
        GIS.GisServers servers
        {
            get
            {
                return new WFSServers(ZWGeoApp.Path() + @"Configuration\WFSServers.cfg", ZWGeoApp.Path() + @"Configuration\Configurations.cfg", ZWGeoApp.Path() + @"Configuration\");
            }
        }

        [CommandMethod(commandName)]
        public static void Import()
        {
            Import_cmd cmd = new Import_cmd();
            // Any status other than OK stops the command before the dialog opens.
            if (cmd.initialize() != ErrorStatus.OK)
                return;

            cmd.evaluate();
        }
       
        private void evaluate()
        {
            ZWWFS_Import_Form frm = new ZWWFS_Import_Form(new TorsaTor_Text(), servers, NamedProjections.Read(ZWGeoApp.NamedProjectionsPath), ZW_CRS.ActiveCRS.CRS, new GisImport_Log(newLog(), commandName));
            frm.ShowDialog();
        }

        private string logPath
        {
            get
            {
                return ZWGeoApp.AppData + @"\WFSImport.log";
            }
        }

        private Logger newLog()
        {
            return new Logger_TxtFile(logPath);
        }

       
    }




}
