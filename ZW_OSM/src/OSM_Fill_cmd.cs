/*
 * Implements the OSM_Fill command, which covers a chosen rectangle with tiles at the zoom of an
 * existing tile. askForParams stores the picked tile in selected and the area in Bbox. The area
 * comes either from two corner points or, through a keyword, from another entity's extents. The
 * base Evaluate then calls Draw inside its transaction. Draw finds the tile index and drawing
 * position aligned with the picked tile's grid at Bbox.MinPoint, then walks columns and rows one
 * tile size apart until Bbox.MaxPoint is passed. Each tile is moved into place as it is drawn, so
 * Move does nothing.
 */
using OSM;
using OSM.Leaflet;
using ZW_OSM.Leaflet;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Runtime;
using AcadApp = ZwSoft.ZwCAD.ApplicationServices.Application;

namespace ZW_OSM
{
    internal class OSM_Fill_cmd : OSM_cmd
    {
        private const string CMDNAME = "OSM_Fill";
        /// <summary>
        /// Set by askForParams and read by Draw and GetTile0; the subclass sets them too.
        /// </summary>
        protected ObjectId selected;
        protected Extents3d Bbox;

        public override string cmdname()
        {
            return CMDNAME;
        }

        public override string helpID() { return ""; }

        [CommandMethod(CMDNAME)]
        public static void Run()
        {
            OSM_Fill_cmd cmd = new OSM_Fill_cmd();
            // Init fails on a cancelled prompt, so nothing is drawn in that case.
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

            var doc = AcadApp.DocumentManager.MdiActiveDocument;
            PromptPointOptions ppo = new PromptPointOptions(_txts.get("IDS_OSM_Fill_Position_prompt"));
            // Typing the keyword makes GetPoint return Keyword, which switches to picking an
            // entity instead of two corners.
            ppo.Keywords.Add(_txts.get("IDS_OSM_Fill_Choose_KWord"));
            PromptPointResult ppr = doc.Editor.GetPoint(ppo);
            if (ppr.Status == PromptStatus.OK)
            {
                PromptCornerOptions pcp = new PromptCornerOptions(_txts.get("IDS_OSM_Fill_Size_prompt"), ppr.Value);
                PromptPointResult ppr2 = doc.Editor.GetCorner(pcp);
                if (ppr2.Status != PromptStatus.OK) return ErrorStatus.UserBreak;
                Bbox = new Extents3d(ppr.Value, ppr2.Value);
            }
            else if (ppr.Status == PromptStatus.Keyword)
            {
                ZWLibrary.EntitySelector sel = new ZWLibrary.EntitySelector(_txts.get("IDS_OSM_Fill_Base_prompt"), _txts.get("IDS_OSM_Fill_Base_reject"));
                ErrorStatus status = sel.AskForEntity();
                if (status != ErrorStatus.OK)
                    return status;

                // This transaction only reads the entity's extents and ends before Evaluate opens
                // its own.
                startTransaction();
                using (tr)
                {
                    var en = tr.GetObject(sel.Selected, OpenMode.ForRead) as Entity;
                    Bbox = en.GeomExtents;
                    tr.Dispose();
                }
            }
            else return ErrorStatus.UserBreak;

            return ErrorStatus.OK;
        }

        protected override ErrorStatus Draw()
        {
            ZW_Leaflet_Tile Anchor = new ZW_Leaflet_Tile(selected, tr);
            var extents = Anchor.Image.GeomExtents;
            // The picked tile's drawing size is the spacing between tiles in both directions.
            double step = Anchor.Size;

            Tile anchor = GetTile0();

            int i = 0;
            // Drawing position of the grid cell at Bbox.MinPoint, aligned to the picked tile's
            // image.
            Point3d anchorPt = ZWTileCalculator.Position(Anchor.Tile, extents.MinPoint, Bbox.MinPoint, step);
            Point3d position = new Point3d(anchorPt.X, anchorPt.Y, anchorPt.Z);
            while (position.X < Bbox.MaxPoint.X)
            {
                int j = 0;
                while (position.Y < Bbox.MaxPoint.Y)
                {
                    // Tile X grows with the column and tile Y shrinks with the row, while drawing
                    // Y grows. Example: anchor (10,20), i=1, j=2 gives tile (11,18) at anchorPt +
                    // (step, 2·step). A failed draw is skipped, but the position still advances.
                    if (Inserter.Draw(new Tile(anchor.X + i, anchor.Y - j, anchor.Zoom), step) == ErrorStatus.OK)
                    {
                        var t = new ZW_Leaflet_Tile(tr.GetObject(Inserter.LastDrawn, OpenMode.ForWrite) as RasterImage);
                        t.MoveTo(position);
                    }
                    ++j;
                    position += Vector3d.YAxis * step;
                }
                ++i;
                // The next column is recomputed from anchorPt, so the rows restart at its Y.
                position = (anchorPt + Vector3d.XAxis * (step * i));
            }

            return ErrorStatus.OK;
        }

        /// <summary>
        /// Tile index at Bbox.MinPoint, derived from the picked tile's index, image corner and
        /// size; it is virtual so the zoom command can change it.
        /// </summary>
        protected virtual Tile GetTile0()
        {
            ZW_Leaflet_Tile ir = new ZW_Leaflet_Tile(selected, tr);
            var extentes = ir.Image.GeomExtents;
            return ZWTileCalculator.CalculateTile(ir.Tile, extentes.MinPoint, Bbox.MinPoint, ir.Size);
        }
        protected override void Move()
        {
        }
    }
}
