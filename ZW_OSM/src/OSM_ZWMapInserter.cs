/*
 * Fetches one map tile image through a tile repository kept in an OSM_Maps folder under
 * ZW_OSM.Path, then inserts it into the drawing inside the caller's transaction and records the
 * new entity id in Drawn. Callers pass the tile and size to Draw(tile, size), which stores them in
 * fields that the parameterless Draw reads, so the two calls share state. Events are raised in a
 * fixed order around each insertion: started, then any errors, then tile inserted, then complete.
 * LastDrawn exposes the most recent id so callers can reposition that image.
 */
using System;
using Library;
using System.IO;
using ZWLibrary;
using OSM;
using OSM.Leaflet;
using static OSM.OSM_Config;
using DotSpatial.Projections;

namespace ZW_OSM {
    public class OSM_ZWMapInserter : Drawable {
        private  ProjectionInfo Projection;
        public TilesRepo _repo;
        Tile _tile;
        double _size;

        public OSM_ZWMapInserter(string server,ProjectionInfo projection, ZwSoft.ZwCAD.DatabaseServices.Transaction tr) : base(tr) {
            // One repository per inserter, rooted at the plug-in's map folder and bound to the
            // given server address.
            _repo = new TilesRepo(BasePath(), server);
            Projection = projection;
        }

        static string BasePath() {
            string path = ZW_OSM.Path + "\\OSM_Maps";
            // EnsurePathExist is given a file path inside OSM_Maps, while only the folder path is
            // returned.
            UserFile.EnsurePathExist(path + "\\tmp.txt");
            return path;
        }

        /// <summary>
        /// The stored tile and size remain after the call, so a later parameterless Draw inserts
        /// the same tile again.
        /// </summary>
        public ZwSoft.ZwCAD.Runtime.ErrorStatus Draw(Tile tile, double size) {
            _tile = tile;
            _size = size;
                  
            return Draw();
        }

        /// <summary>
        /// Any exception in fetching or inserting is reported through ErrorOccured and turned into
        /// FileInvalid; DrawingComplete follows in that case too.
        /// </summary>
        public override ZwSoft.ZwCAD.Runtime.ErrorStatus Draw() {

            OnDrawingStarted(EventArgs.Empty);
            var result = ZwSoft.ZwCAD.Runtime.ErrorStatus.OK;
            try {

                var tileFile = _repo.Get(_tile);
                // NullTileFile marks a tile the repository could not supply, and the inserter is
                // never created for it.
                if (tileFile is NullTileFile) {
                    return ZwSoft.ZwCAD.Runtime.ErrorStatus.FileInvalid;
                }

                OSM_TileInserter insertTile = new OSM_TileInserter(tileFile, Tr, Projection);
                var Status = insertTile.Insert(_size);
                if (Status != ZwSoft.ZwCAD.Runtime.ErrorStatus.OK) {
                    OnErrorOccured(new ErrorArgs(Status));
                }
                // Drawn accumulates across calls on this inserter, and LastDrawn reads from its
                // end.
                Drawn.Add(insertTile.Map.ObjectId);
                OnTileInserted(new Tile_EventArgs(_tile));
            }
            catch (Exception ex) {
                OnErrorOccured(new Exception_Args(ex));
                result = ZwSoft.ZwCAD.Runtime.ErrorStatus.FileInvalid;
            }
            OnDrawingComplete(EventArgs.Empty);
            return result;
        }


        public event EventHandler DrawingStarted;
        public event EventHandler ErrorOccured;
        public event EventHandler TileInserted;
        public event EventHandler DrawingComplete;

        protected virtual void OnDrawingStarted(EventArgs e) {
            DrawingStarted?.Invoke(this, e);
        }

        protected virtual void OnErrorOccured(EventArgs e) {
            ErrorOccured?.Invoke(this, e);
        }

        protected virtual void OnTileInserted(OSM_EventArgs e) {
            TileInserted?.Invoke(this, e);
        }

        protected virtual void OnDrawingComplete(EventArgs e) {
            DrawingComplete?.Invoke(this, e);
        }

        public override int ItemsCount() {
            return Drawn.Count;
        }

        /// <summary>
        /// ObjectId.Null when nothing has been drawn; otherwise the last id, so after three
        /// insertions it is Drawn[2].
        /// </summary>
        public ZwSoft.ZwCAD.DatabaseServices.ObjectId LastDrawn {
            get {
                if (Drawn.Count == 0) {
                    return ZwSoft.ZwCAD.DatabaseServices.ObjectId.Null;
                }
                return Drawn[Drawn.Count-1];
            }
        }
    }
}
