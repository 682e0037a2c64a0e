/*
 * Registers the WMS_Import command. All of its work happens in Init: after the base check it reads
 * the named projections and image sizes, then opens the WMS import dialog modally. Any dialog
 * result other than OK is turned into UserBreak. evaluate and finalize are empty, and Import runs
 * them only after Init returns OK.
 */
using System;
using System.Collections.Generic;
using GIS;
using GIS.CRC;
using GIS.Utils;
using Library;
using WMS;
using ZWLibrary;
using ZwSoft.ZwCAD.Runtime;

namespace ZWGeo
{
    public class WMS_Import_cmd : ZWGeo_cmd
    {
        const string commandName = "WMS_Import";

        public override string cmdname()
        {
            return commandName;
        }

        GisServers servers
        {
            get
            {
                return new WMSServers(ZWGeoApp.Path() + @"Configuration\WMSServers.cfg", ZWGeoApp.Path() + @"Configuration\Configurations.cfg", ZWGeoApp.Path() + @"Configuration\");
            }
        }

        string mapsPath
        {
            get
            {
                return ZWGeoApp.AppData + @"\Maps\";
            }
        }


        /// <summary>
        /// Read from the image sizes repository on every access and handed to the dialog.
        /// </summary>
        List<Int32> sizes
        {
            get
            {
                return new TORSATOR.WMS.WMS_ImagesSizesRepo().Sizes();
               
            }
        }

        [CommandMethod(commandName)]
        public static void Import()
        {
            WMS_Import_cmd cmd = new WMS_Import_cmd();
            // Init shows the dialog, so a cancelled dialog returns UserBreak here and nothing else
            // runs.
            if (cmd.Init() != ErrorStatus.OK)
                return;

            cmd.evaluate();
            cmd.finalize();
        }

        public override ErrorStatus Init()
        {
            ErrorStatus status = base.Init();
            if (status != ErrorStatus.OK)
                return status;

           

            Projections prjs = NamedProjections.Read(ZWGeoApp.NamedProjectionsPath);

            // The log writes to WMSImport.log in the app data folder and is given an empty command
            // name.
            TORSATOR.WMS.ZWWMS_Import_Form dlg = new TORSATOR.WMS.ZWWMS_Import_Form(new WMS_Text(), servers, mapsPath, prjs, ZW_CRS.ActiveCRS.CRS, sizes,new GisImport_Log(newLog(),""));
             
            // Any close other than OK, including the window's close box, counts as a user break.
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return ErrorStatus.UserBreak;

            return ErrorStatus.OK;
        }

        private Logger newLog()
        {
            return new Logger_TxtFile(logPath);
        }

        string logPath
        {
            get
            {
                return ZWGeoApp.AppData + @"\WMSImport.log";
            }
        }
        /// <summary>
        /// Empty; Import calls it only after Init has returned OK.
        /// </summary>
        private void evaluate()
        {
        }

        private void finalize()
        {
        }
    }
   
}
