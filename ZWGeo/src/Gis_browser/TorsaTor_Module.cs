/*
 * Plugin entry point that ZwCAD calls on load and unload. Initialize builds the GIS panel, hooks
 * document activation, then starts the map module and the GIS module with a shared log. Terminate
 * saves the panel's hidden state and shuts the map module down, and each document activation is
 * passed on to the map module.
 */
using System;
using GIS.Utils;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.Runtime;

using Application = ZwSoft.ZwCAD.ApplicationServices.Core.Application;

namespace Gis_browser
{
    public class TorsaTor_Module : IExtensionApplication
    {
        GisImport_Log _log;

        public void Initialize()
        {
            _log = new GisImport_Log(new ZWLibrary.Logger_Command(), "");
            // Only panel and reactor setup is guarded here; an exception there is logged, and the
            // map and GIS modules below still start.
            try
            {
                AddPanel();
                InitDrawingNewOrOpenReactors();
            }
            catch (SystemException e)
            {
                _log.Exception(e);
            }

            ZWMS.ZWMS_Module.Initialize(new ZWGeo.ZWGeo_Txt(), _log);
            TORSATOR.Gis_Module.OnInitialize();
        }

        private void AddPanel()
        {
            ZWGeo.ZWGeo_Panel_mem.Initialize();
            ZWGeo.ZWGeo_Panel.Initialize();
        }

        private void InitDrawingNewOrOpenReactors()
        {
            Application.DocumentManager.DocumentActivated += OnDocumentActivates;
        }

        public void Terminate()
        {
            ZWGeo.ZWGeo_Panel_mem.Terminate();
            ZWMS.ZWMS_Module.Terminate();
        }

        private void OnDocumentActivates(object sender, DocumentCollectionEventArgs e)
        {
            ZWMS.ZWMS_Module.DocumentActivated();
        }
    }
}
