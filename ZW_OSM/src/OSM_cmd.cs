/*
 * Abstract base for the OSM commands. Init runs the base Init, creates the text provider and calls
 * askForParams. Evaluate opens a transaction and creates an OSM_ZWMapInserter for the configured
 * server and default projection. It hooks error printing and progress-bar handlers, calls Draw,
 * commits and unhooks, then calls Move after the transaction ends. Subclasses therefore run in the
 * order askForParams, Draw, Move.
 */
using Library;
using System;
using DotSpatial.Projections;
using NetTopologySuite.Geometries;
using OSM;
using OSM.Leaflet;
using ZWLibrary;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Runtime;

namespace ZW_OSM
{
    internal abstract class OSM_cmd : Cmd
    {
        protected ITextProvider _txts;

        protected OSM_ZWMapInserter Inserter;

        protected abstract ErrorStatus askForParams();

        //Draw tiles as RasterImages
        protected abstract ErrorStatus Draw();

        //Move drawn raster images to their final position
        protected abstract void Move();

        public override string helppath() { return ""; }

        public override ErrorStatus Init()
        {
            ErrorStatus status = base.Init();
            if (status != ErrorStatus.OK)
                return status;

            // The texts must exist before askForParams, whose prompts read them.
            _txts = new OSM_Texts();
            status = askForParams();
            if (status != ErrorStatus.OK)
                return status;

            return ErrorStatus.OK;
        }

        protected ProjectionInfo Projection { get { return DefaultProjection.Projection; } }

        protected string userDataFolder
        {
            get
            {
                string appdata = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                // Cache path under roaming ApplicationData, with the assembly name and major
                // version as folders; for example, version 2.x ends in Cache\2.
                return appdata + "\\ExampleVendor\\" + ZW_OSM.Name + "\\Cache\\" + ZW_OSM.Version;
            }
        }

        /// <summary>
        /// Static, so every command shares one instance whose link is read from config once, at
        /// type initialization.
        /// </summary>
        protected static OpenStreetMap_cmd_mem mem = new OpenStreetMap_cmd_mem();
        protected class OpenStreetMap_cmd_mem
        {
            public string link = OSM_Config.Config.AsString("DefaultMapLink");
        }

        protected virtual OSM_Params SelLeafletParams { get { return null; } }

        protected virtual ErrorStatus Evaluate()
        {
            startTransaction();
            using (tr)
            {
                Inserter = new OSM_ZWMapInserter(server, Projection, tr);
                Inserter.ErrorOccured += ZWPrinter_ErrorHandler.Print;
                Inserter.DrawingStarted += ProgressBar_EventHandler.Initialize;
                Inserter.TileInserted += ProgressBar_EventHandler.Step;
                Inserter.DrawingComplete += ProgressBar_EventHandler.Finalize;

                // Commit follows whatever Draw returns, so tiles drawn before a failure are kept.
                Draw();

                tr.Commit();

                Inserter.ErrorOccured -= ZWPrinter_ErrorHandler.Print;
                Inserter.DrawingStarted -= ProgressBar_EventHandler.Initialize;
                Inserter.TileInserted -= ProgressBar_EventHandler.Step;
                Inserter.DrawingComplete -= ProgressBar_EventHandler.Finalize;
            }

            // tr is already disposed here, so a Move that edits the drawing must start its own
            // transaction.
            Move();

            return ErrorStatus.OK;
        }

        protected virtual string server { get { return OSM_Config.Config.AsString("LeafletAdress"); } }
    }
}
