/*
 * Implements the OSM_Add command, which extends a map of raster tiles already placed in the
 * drawing. Each round asks the user for image entities and records their tiles in a shared map. It
 * then derives neighbours from how each entity was selected: a pick adds the tile derived from the
 * pick point, and a crossing frame adds the side and corner neighbours whose corners lie inside
 * it. New tiles go through an inserter bound to that round's transaction, and each drawn image is
 * reopened and moved beside its source tile. Rounds repeat until the user cancels, the selection
 * is empty or a step fails.
 */
using DotSpatial.Projections;
using Library;
using OSM;
using OSM.Leaflet;
using System;
using System.Linq;
using ZW_OSM.Leaflet;
using ZWLibrary;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Runtime;

namespace ZW_OSM.commands
{
    /// <summary>
    /// One instance serves one command run; its fields carry state from the prompt into the drawing
    /// step and across rounds.
    /// </summary>
    class OSM_AddTile_cmd : Cmd
    {
        protected ITextProvider _txts;
        private const string CMDNAME = "OSM_Add";
        public override string cmdname() { return CMDNAME; }
        public override string helpID() { return ""; }
        public override string helppath() { return ""; }

        /// <summary>
        /// Entry point registered under CMDNAME; each call builds a new instance, so tiles recorded
        /// in map never carry over between runs, and Evaluate runs only when Init returned OK.
        /// </summary>
        [CommandMethod(CMDNAME)]
        public static void Run()
        {
            OSM_AddTile_cmd execution = new OSM_AddTile_cmd();
            if (execution.Init() != ErrorStatus.OK)
                return;
            execution.Evaluate();
        }

        /// <summary>
        /// Base initialisation runs first; the text provider must be set before askForTiles, which
        /// reads its prompt from it.
        /// </summary>
        public override ErrorStatus Init()
        {
            var init = base.Init();
            if (init != ErrorStatus.OK)
                return init;
            _txts = new OSM_Texts();
            return ErrorStatus.OK;
        }
        /// <summary>
        /// Tiles known so far, both selected and newly inserted; it grows across all rounds of one
        /// run and is what stops a tile from being inserted twice.
        /// </summary>
        Leaflet_Map map = new Leaflet_Map();
        /// <summary>
        /// Rebuilt in each Draw because it is bound to that round's transaction.
        /// </summary>
        private OSM_ZWMapInserter Inserter;
        private PromptSelectionResult SelectionResult;

        /// <summary>
        /// Alternates selection and drawing. A cancelled prompt ends the command with OK, while
        /// Draw returning UserBreak on an empty selection, or any other non-OK status, ends the
        /// loop with that status.
        /// </summary>
        protected virtual ErrorStatus Evaluate()
        {
            ErrorStatus status;
            do
            {
                status = askForTiles();
                if (status == ErrorStatus.UserBreak)
                    return ErrorStatus.OK;
                if (status != ErrorStatus.OK)
                    return status;
                status = Draw();
            } while (status == ErrorStatus.OK);
            return status;
        }

        protected virtual ErrorStatus askForTiles()
        {
            SSGet ssg = new SSGet();
            // Only IMAGE entities are offered, and any prompt status other than OK, cancel
            // included, is reported as UserBreak.
            if (ssg.AskFor(_txts.get("IDS_OSM_AddTile_SelectTilePrompt"), "IMAGE") != PromptStatus.OK)
                return ErrorStatus.UserBreak;
            SelectionResult = ssg.Result;
            return ErrorStatus.OK;
        }

        ErrorStatus Draw()
        {
            if (SelectionResult.Value.Count == 0)
                return ErrorStatus.UserBreak;
            startTransaction();
            using (tr)
            {
                // Every selected tile is registered before any neighbour is computed, so a
                // neighbour that is itself part of the selection is seen as present and is not
                // inserted again.
                foreach (var id in SelectionResult.Value.GetObjectIds())
                {
                    var tile = this.GetTile(id);
                    map.Add(tile);
                }
                Inserter = new OSM_ZWMapInserter(server, Projection, tr);
                foreach (SelectedObject selected in SelectionResult.Value)
                {
                    // A failing extension returns without Commit, so disposing the transaction
                    // discards everything inserted in this round.
                    var status = ExtendTheMap(selected);
                    if (status != ErrorStatus.OK)
                        return status;
                }
                tr.Commit();
            }
            return ErrorStatus.OK;
        }

        /// <summary>
        /// Tile server address, read from configuration on every access.
        /// </summary>
        protected virtual string server => OSM_Config.Config.AsString("LeafletAdress");

        ErrorStatus ExtendTheMap(SelectedObject selected)
        {
            var id = selected.ObjectId;
            var selectedTile = new ZW_Leaflet_Tile(id, tr);
            // A pick adds one tile: the neighbour that Next derives from the picked point, placed
            // at the position NextPosition derives from the same point.
            if (selected.SelectionMethod == SelectionMethod.PickPoint)
            {
                var pickedPoint = (selected as PickPointSelectedObject).PickPoint;
                var point = pickedPoint.PointOnLine;
                var nextTile = selectedTile.Next(point);
                // A neighbour that is already present ends this selection with OK and nothing
                // drawn.
                if (map.Contains(nextTile))
                    return ErrorStatus.OK;
                var status = Inserter.Draw(nextTile, selectedTile.Size);
                if (status != ErrorStatus.OK)
                    return status;
                // LastDrawn is read right after Draw, so it refers to the image just inserted; it
                // is opened for write so MoveTo can reposition it.
                var lastTile = new ZW_Leaflet_Tile(tr.GetObject(Inserter.LastDrawn, OpenMode.ForWrite) as RasterImage);
                var nextPos = ZW_LeafletTile_PositionCalculator.NextPosition(selectedTile, point);
                lastTile.MoveTo(nextPos);
                // Recorded only after the draw has succeeded and the image has been moved.
                map.Add(lastTile.Tile);
            }
            else if (selected.SelectionMethod == SelectionMethod.Crossing)
            {
                // A side neighbour is added when both corners of that side fall in the frame, and
                // a diagonal neighbour for each covered corner. A frame over the right edge alone
                // contains rightBottom and rightTop, giving the right, right-bottom and right-top
                // tiles; a frame around the whole tile gives all eight.
                var se = selected as CrossingOrWindowSelectedObject;
                var selectionFrame = SelectedFrame(se);
                // Corners come from the entity's geometric extents: MinPoint is the left-bottom
                // corner and MaxPoint the right-top one.
                var tileframe = sizeOf(selected.ObjectId);
                var leftBottom = tileframe.MinPoint;
                var rightBottom = ExtentsExtender.RightBottom(tileframe);
                var leftTop = ExtentsExtender.LeftTop(tileframe);
                var rightTop = tileframe.MaxPoint;
                if (selectionFrame.Contains(leftBottom) && selectionFrame.Contains(rightBottom))
                    Below(selectedTile);
                if (selectionFrame.Contains(leftTop) && selectionFrame.Contains(rightTop))
                    Above(selectedTile);
                if (selectionFrame.Contains(rightBottom) && selectionFrame.Contains(rightTop))
                    Rigth(selectedTile);
                if (selectionFrame.Contains(leftBottom) && selectionFrame.Contains(leftTop))
                    Left(selectedTile);
                if (selectionFrame.Contains(leftBottom))
                    atLeftBottom(selectedTile);
                if (selectionFrame.Contains(leftTop))
                    atLeftTop(selectedTile);
                if (selectionFrame.Contains(rightBottom))
                    atRightBottom(selectedTile);
                if (selectionFrame.Contains(rightTop))
                    atRightTop(selectedTile);
            }
            return ErrorStatus.OK;
        }

        /// <summary>
        /// Shared step of the direction helpers. It rejects a tile already in map with
        /// DuplicateKey; otherwise it draws the tile and records it, leaving LastDrawn on the new
        /// image for the caller to move.
        /// </summary>
        private ErrorStatus Insert(Tile tile, double size)
        {
            if (map.Contains(tile))
                return ErrorStatus.DuplicateKey;
            var status = Inserter.Draw(tile, size);
            if (status != ErrorStatus.OK)
                return status;
            map.Add(tile);
            return ErrorStatus.OK;
        }

        private Extents3d sizeOf(ObjectId id)
        {
            return (tr.GetObject(id, OpenMode.ForRead) as Entity).GeometricExtents;
        }

        /// <summary>
        /// Each direction helper computes the neighbouring tile, inserts it, then moves the new
        /// image to the position beside selectedTile; a duplicate or failed insert returns before
        /// anything is moved.
        /// </summary>
        private ErrorStatus Above(ZW_Leaflet_Tile selectedTile)
        {
            var old = selectedTile.Tile;
            var status = Insert(TileNeighbourCalculator.NextAbove(old), selectedTile.Size);
            if (status != ErrorStatus.OK)
                return status;
            var zwTile = new ZW_Leaflet_Tile(tr.GetObject(Inserter.LastDrawn, OpenMode.ForWrite) as RasterImage);
            zwTile.MoveTo(ZW_LeafletTile_PositionCalculator.NextAbovePosition(selectedTile));
            return ErrorStatus.OK;
        }

        private ErrorStatus Below(ZW_Leaflet_Tile selectedTile)
        {
            var old = selectedTile.Tile;
            var status = Insert(TileNeighbourCalculator.NextBelow(old), selectedTile.Size);
            if (status != ErrorStatus.OK)
                return status;
            var zwTile = new ZW_Leaflet_Tile(tr.GetObject(Inserter.LastDrawn, OpenMode.ForWrite) as RasterImage);
            zwTile.MoveTo(ZW_LeafletTile_PositionCalculator.NextBelowPosition(selectedTile));
            return ErrorStatus.OK;
        }

        private ErrorStatus Rigth(ZW_Leaflet_Tile selectedTile)
        {
            var old = selectedTile.Tile;
            var status = Insert(TileNeighbourCalculator.NextRigth(old), selectedTile.Size);
            if (status != ErrorStatus.OK)
                return status;
            var zwTile = new ZW_Leaflet_Tile(tr.GetObject(Inserter.LastDrawn, OpenMode.ForWrite) as RasterImage);
            zwTile.MoveTo(ZW_LeafletTile_PositionCalculator.NextRightPosition(selectedTile));
            return ErrorStatus.OK;
        }

        /// <summary>
        /// Unlike the other helpers, a DuplicateKey result is returned as OK here.
        /// </summary>
        private ErrorStatus Left(ZW_Leaflet_Tile selectedTile)
        {
            var old = selectedTile.Tile;
            var status = Insert(TileNeighbourCalculator.NextLeft(old), selectedTile.Size);
            if (status != ErrorStatus.OK)
                return status == ErrorStatus.DuplicateKey ? ErrorStatus.OK : status;
            var zwTile = new ZW_Leaflet_Tile(tr.GetObject(Inserter.LastDrawn, OpenMode.ForWrite) as RasterImage);
            zwTile.MoveTo(ZW_LeafletTile_PositionCalculator.NextLeftPosition(selectedTile));
            return ErrorStatus.OK;
        }

        /// <summary>
        /// Corner helpers follow the same pattern with the diagonal neighbour, pairing bottom with
        /// a Below position and top with an Above position.
        /// </summary>
        private ErrorStatus atLeftBottom(ZW_Leaflet_Tile selectedTile)
        {
            var old = selectedTile.Tile;
            var status = Insert(TileNeighbourCalculator.NextLeftBottom(old), selectedTile.Size);
            if (status != ErrorStatus.OK)
                return status;
            var zwTile = new ZW_Leaflet_Tile(tr.GetObject(Inserter.LastDrawn, OpenMode.ForWrite) as RasterImage);
            zwTile.MoveTo(ZW_LeafletTile_PositionCalculator.NextLeftBelowPosition(selectedTile));
            return ErrorStatus.OK;
        }

        private ErrorStatus atLeftTop(ZW_Leaflet_Tile selectedTile)
        {
            var old = selectedTile.Tile;
            var status = Insert(TileNeighbourCalculator.NextLeftTop(old), selectedTile.Size);
            if (status != ErrorStatus.OK)
                return status;
            var zwTile = new ZW_Leaflet_Tile(tr.GetObject(Inserter.LastDrawn, OpenMode.ForWrite) as RasterImage);
            zwTile.MoveTo(ZW_LeafletTile_PositionCalculator.NextLeftAbovePosition(selectedTile));
            return ErrorStatus.OK;
        }

        private ErrorStatus atRightBottom(ZW_Leaflet_Tile selectedTile)
        {
            var old = selectedTile.Tile;
            var status = Insert(TileNeighbourCalculator.NextRightBottom(old), selectedTile.Size);
            if (status != ErrorStatus.OK)
                return status;
            var zwTile = new ZW_Leaflet_Tile(tr.GetObject(Inserter.LastDrawn, OpenMode.ForWrite) as RasterImage);
            zwTile.MoveTo(ZW_LeafletTile_PositionCalculator.NextRightBelowPosition(selectedTile));
            return ErrorStatus.OK;
        }

        private ErrorStatus atRightTop(ZW_Leaflet_Tile selectedTile)
        {
            var old = selectedTile.Tile;
            var status = Insert(TileNeighbourCalculator.NextRightTop(old), selectedTile.Size);
            if (status != ErrorStatus.OK)
                return status;
            var zwTile = new ZW_Leaflet_Tile(tr.GetObject(Inserter.LastDrawn, OpenMode.ForWrite) as RasterImage);
            zwTile.MoveTo(ZW_LeafletTile_PositionCalculator.NextRightAbovePosition(selectedTile));
            return ErrorStatus.OK;
        }

        /// <summary>
        /// Bounding box of the crossing window's first four pick points, which stays axis-aligned
        /// whatever order the points come in; fewer than four points would throw.
        /// </summary>
        private Extents3d SelectedFrame(CrossingOrWindowSelectedObject se)
        {
            var points = se.GetPickPoints();
            Extents3d ext = new Extents3d();
            ext.AddPoint(points[0].PointOnLine);
            ext.AddPoint(points[1].PointOnLine);
            ext.AddPoint(points[2].PointOnLine);
            ext.AddPoint(points[3].PointOnLine);
            return ext;
        }


        /// <summary>
        /// Opens the image through the transaction and returns the tile it represents; Draw uses it
        /// to seed map with the selection.
        /// </summary>
        protected Tile GetTile(ObjectId id)
        {
            var tileAncor = new ZW_Leaflet_Tile(tr.GetObject(id, OpenMode.ForRead) as RasterImage);
            return tileAncor.Tile;
        }

        /// <summary>
        /// Projection handed to each inserter, taken from DefaultProjection.
        /// </summary>
        protected ProjectionInfo Projection => DefaultProjection.Projection;
    }
}
