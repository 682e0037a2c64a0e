/*
 * Implements the OpenStreetMap command: a browser prompt lets the user choose a map view, the
 * tiles covering that view are inserted as a grid, and the grid is then placed by dragging.
 * askForParams creates the browser, and SelLeafletParams reads its selection on every access, so
 * the parameters only exist after that prompt. Draw lays tiles out from the drawing origin in rows
 * and columns. Move then lets the user position a block preview of them and applies its transform
 * to the inserted images. The last viewed link is kept in mem so the next run opens at the same
 * view.
 */
using Library;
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
    internal class OpenStreetMap_cmd : OSM_cmd
    {
        private const string CMDNAME = "OpenStreetMap";

        private OSM_NanoBrowser osmBrowser;

        public override string cmdname()
        {
            return CMDNAME;
        }

        public override string helpID() { return ""; }

        [CommandMethod(CMDNAME)]
        public static void Run()
        {
            OpenStreetMap_cmd cmd = new OpenStreetMap_cmd();
            if (cmd.Init() != ErrorStatus.OK)
                return;

            cmd.Evaluate();
        }

        protected override OSM_Params SelLeafletParams => osmBrowser.SelectedParams();

        protected override ErrorStatus Evaluate()
        {
            // Without selected parameters the command stops with NotInAlternativeDatabase, before
            // the base evaluation runs.
            if (SelLeafletParams == null)
                return ErrorStatus.NotInAlternativeDatabase;

            return base.Evaluate();
        }


        protected override ErrorStatus Draw()
        {
            double size = 0;
            // A missing or unparsable TileSize leaves 0, and anything below 1e-05 falls back to
            // 10; "256" gives 256, while "abc" gives 10.
            double.TryParse(OSM_Config.Config.AsString("TileSize"), out size);
            if (size < 1e-05)
                size = 10;

            Tile upperLeft = TilesFactory.ByPosition(SelLeafletParams.Center, (int)SelLeafletParams.Zoom);
            int w = SelLeafletParams.GetInt("Width"); int h = SelLeafletParams.GetInt("Height");
            // The calculator turns the centre tile and the view's Width and Height into a tile
            // grid, with its rows, columns and top-left tile.
            TilesCalculator tc = new TilesCalculator(upperLeft, w, h);
            int rows = tc.Rows,
                cols = tc.Columns;

            Tile tileAnchor = tc.TopLeft;

            for (int i = 0; i < rows; i++)
                for (int j = 0; j < cols; j++)
                {
                    // Column j advances tile X and row i advances tile Y; with anchor (100, 200),
                    // i = 1 and j = 2 give tile (102, 201).
                    Tile tile = new Tile(tileAnchor.X + j, tileAnchor.Y + i, tileAnchor.Zoom);
                    var result = Inserter.Draw(tile, size);
                    // Each inserted image is shifted by (size·j, −size·i), so rows go downward in
                    // the drawing; with size 10, i = 1 and j = 2 move it by (20, −10). A failed
                    // tile leaves a gap.
                    if (result == ErrorStatus.OK)
                        Move(Inserter.LastDrawn, new Vector3d(size * j, size * -i, 0));
                }

            return ErrorStatus.OK;
        }

        /// <summary>
        /// Opens the entity for write in the current transaction, so a transaction must already be
        /// active.
        /// </summary>
        protected void Move(ObjectId id, Vector3d displacement)
        {
            var moveMatrix = Matrix3d.Displacement(displacement);
            Entity imageEnt = tr.GetObject(id, OpenMode.ForWrite) as Entity;
            imageEnt.TransformBy(moveMatrix);
        }

        protected override ErrorStatus askForParams()
        {
            osmBrowser = new OSM_NanoBrowser(userDataFolder, _txts, DefaultMapLink);
            osmBrowser.AskForParams();
            // OSM_Params_Null means the prompt closed without a choice, which ends the command as
            // UserBreak.
            if (osmBrowser.SelectedParams() is OSM_Params_Null)
                return ErrorStatus.UserBreak;

            // Saved so that DefaultMapLink opens the browser at this view next time.
            mem.link = osmBrowser.View;


            return ErrorStatus.OK;

        }

        string DefaultMapLink => mem.link;


        protected override string server => SelLeafletParams.Server.Address;

        protected override void Move()
        {
            startTransaction();
            // The block receives clones of every drawn image and serves only as a draggable
            // preview referenced at the origin.
            BlockTableRecord model = BlockFactory.CreatePseudoAnonymous("OSM", tr);
            ObjectIdCollection idCol = null;
            ZWDrawer.Clone(Inserter.Drawn, ref idCol, tr, model);
            BlockReference modelRef = new BlockReference(Point3d.Origin, model.ObjectId);

            JigMover mover = new JigMover(modelRef) { Message = _txts.get("IDS_OSM_PositionPrompt") };
            if (!mover.Evaluate())
            {
                // Disposing without Commit discards the block, its clones and this transaction's
                // work when the drag is cancelled.
                tr.Dispose();
                return;
            }
            ZWDrawer.Add(modelRef, tr);
            // The reference's final transform is applied to the original images, so they land
            // where the preview was placed. The preview reference is then erased.
            var t = modelRef.BlockTransform;
            Entities drd = new Entities(Inserter.Drawn);
            drd.TransformBy(t, tr);
            modelRef.Erase();
            tr.Commit();
        }
    }
}
