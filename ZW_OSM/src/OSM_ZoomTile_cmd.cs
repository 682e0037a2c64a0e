/*
 * Implements the OSM_ZoomTile command, which replaces the view of one tile with the four tiles of
 * the next zoom. askForParams stores the picked tile and its extents in Bbox. Draw inserts the
 * four sub-tiles at half size and lays them out as a 2×2 grid measured from the origin. Move then
 * shifts everything drawn by Bbox.MinPoint in a new transaction. Any failed draw returns early,
 * but the base Evaluate still commits and moves whatever was already drawn.
 */
using OSM;
using OSM.Leaflet;
using ZW_OSM.Leaflet;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Runtime;
using ZWLibrary;

namespace ZW_OSM
{
    internal class OSM_ZoomTile_cmd : OSM_Fill_cmd
    {
        private const string CMDNAME = "OSM_ZoomTile";

        public override string cmdname()
        {
            return CMDNAME;
        }

        public override string helpID() { return ""; }

        [CommandMethod(CMDNAME)]
        public static void Run()
        {
            OSM_ZoomTile_cmd cmd = new OSM_ZoomTile_cmd();
            if (cmd.Init() != ErrorStatus.OK)
                return;

            cmd.Evaluate();
        }

        protected override ErrorStatus Evaluate()
        {
            return base.Evaluate();
        }

        protected override ErrorStatus askForParams()
        {
            PromptEntityResult per = Leaflet_TilesSelector.AskForOSM_Tile(_txts.get("IDS_Fill_SelectTile"), _txts.get("IDS_OSM_Reject"));
            if (per.Status != PromptStatus.OK) return ErrorStatus.UserBreak;
            selected = per.ObjectId;

            // The extents are read in their own short transaction, which ends before Evaluate
            // starts the drawing transaction.
            startTransaction();
            using (tr)
            {
                var en = tr.GetObject(selected, OpenMode.ForRead) as Entity;
                Bbox = en.GeomExtents;
                tr.Dispose();
            }

            return ErrorStatus.OK;
        }

        protected override ErrorStatus Draw()
        {
            ZW_Leaflet_Tile ir = new ZW_Leaflet_Tile(selected, tr);

            // Upper-left of the four tiles one zoom level deeper; its neighbours below and to the
            // right complete the group.
            Tile selectedTile = TilesCalculator.ZoomedInUpperLeft(ir.Tile);

            var newStep = ir.Size * 0.5;
            // Half the parent's size, so two sub-tiles span one parent tile in each direction.
            var drawingResult = Inserter.Draw(selectedTile, newStep);
            if (drawingResult != ErrorStatus.OK)
                return drawingResult;
            var newIr = new ZW_Leaflet_Tile(Inserter.LastDrawn, tr, OpenMode.ForWrite);
            // Upper-left cell: half the height up from the origin.
            newIr.MoveTo(new Point3d(0, ExtentsExtender.Height(Bbox) * 0.5, 0));

            var tile2 = TileNeighbourCalculator.NextBelow(selectedTile);
            // tile2 is not moved, so it keeps the lower-left cell where Inserter.Draw put it.
            drawingResult = Inserter.Draw(tile2, newStep);
            if (drawingResult != ErrorStatus.OK)
                return drawingResult;

            drawingResult = Inserter.Draw(TileNeighbourCalculator.NextRigth(selectedTile), newStep);
            if (drawingResult != ErrorStatus.OK)
                return drawingResult;

            var i3 = new ZW_Leaflet_Tile(Inserter.LastDrawn, tr, OpenMode.ForWrite);
            i3.MoveTo(new Point3d(ExtentsExtender.Width(Bbox) * 0.5, ExtentsExtender.Height(Bbox) * 0.5, 0));

            drawingResult = Inserter.Draw(TileNeighbourCalculator.NextRigth(tile2), newStep);
            if (drawingResult != ErrorStatus.OK)
                return drawingResult;

            var i4 = new ZW_Leaflet_Tile(Inserter.LastDrawn, tr, OpenMode.ForWrite);
            // Lower-right cell: half the width to the right.
            i4.MoveTo(new Point3d(ExtentsExtender.Width(Bbox) * 0.5, 0, 0));
            return ErrorStatus.OK;
        }

        protected override void Move()
        {
            startTransaction();
            using (tr)
            {
                Entities ent = new Entities(Inserter.Drawn);
                // Example: with Bbox.MinPoint at (500,300), the upper-left tile at (0,h/2) ends at
                // (500,300+h/2), over the picked tile.
                var MoveMatrix = Matrix3d.Displacement(Bbox.MinPoint.GetAsVector());
                ent.TransformBy(MoveMatrix, tr);
                tr.Commit();
            }
        }

        protected override Tile GetTile0()
        {
            Tile tile = base.GetTile0();
            // Same base tile at the next zoom, computed with Bbox.MinPoint as both reference
            // points.
            return ZWTileCalculator.CalculateTile(new Tile(tile.X, tile.Y, tile.Zoom + 1), Bbox.MinPoint, Bbox.MinPoint);
        }
    }
}
