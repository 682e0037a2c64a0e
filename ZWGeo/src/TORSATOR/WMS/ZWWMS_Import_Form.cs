/*
 * Builds the drawing entity for a downloaded WMS map inside one transaction on the active
 * document. The raster definition is reused or created under its file name, an image is built over
 * it, appended to the current space and tagged. The insertion is logged only after the commit.
 */
using System.Collections.Generic;
using DotSpatial.Projections;
using GIS;
using GIS.Utils;
using Library;
using WMS;
using ZWLibrary;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;

using Application = ZwSoft.ZwCAD.ApplicationServices.Core.Application;

namespace TORSATOR.WMS
{
    // The CAD side of the WMS import: the map that passed its check becomes a raster image whose extents
    // are the range, marked as a WMS map.
    public class ZWWMS_Import_Form : WMS_Import_Form
    {
        public ZWWMS_Import_Form(ITextProvider txts, GisServers servers, string mapsPath, Projections projections, ProjectionInfo activeCrs, List<int> sizes, GisImport_Log log)
            : base(txts, servers, mapsPath, projections, activeCrs, sizes, log)
        {
        }

        protected override void Insert(WMS_Map map, BBox range)
        {
            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                // Raster.Import looks up the file name without its extension, so two maps whose
                // files share that name share one definition.
                RasterImageDef def = new Raster(map.RasterPath).Import(tr);
                var img = new RasterImage { ImageDefId = def.ObjectId, ImageTransparency = true, ShowImage = true };
                // The origin is the range's lower left corner and the two vectors span its width
                // and height; e.g. a range from (100,200) with width 50 and height 30 covers
                // (100,200) to (150,230).
                img.Orientation = new CoordinateSystem3d(new Point3d(range.Min.X, range.Min.Y, 0), new Vector3d(range.Width, 0, 0), new Vector3d(0, range.Height, 0));
                img.AssociateRasterDef(def);
                ZWDrawer.Add(img, tr);
                // Tagged before the commit, so the XData and any newly registered application
                // record are committed with the image.
                ZWMS.ZWMS_Map_Marker.Mark(img, tr);
                tr.Commit();
            }
            // Reached only after the commit; an exception inside the transaction skips it.
            log.Print("WMS map inserted: " + map.RasterPath);
        }
    }
}
