/*
 * Turns a downloaded tile file into a RasterImage. Insert rejects a NullTileFile with
 * InvalidInput. Otherwise it imports the raster definition, builds a size-by-size image at the
 * origin, adds it to the drawing through the stored transaction and keeps it in Map. Placing the
 * image is left to the caller.
 */
using Library;
using OSM.Leaflet;
using ZWLibrary;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Runtime;
using DotSpatial.Projections;

namespace ZW_OSM
{
    internal class OSM_TileInserter
    {
        TileFile _tile;

        ProjectionInfo Projection;

        public RasterImage Map;

        Transaction Tr;

        public OSM_TileInserter(TileFile tile, Transaction tr, ProjectionInfo projection)
        {
            _tile = tile;
            Tr = tr;
            Projection = projection;
        }

        internal ErrorStatus Insert(double size)
        {
            if (_tile is NullTileFile)
                return ErrorStatus.InvalidInput;

            //Insert the downloaded tile as a raster image

            var raster = new Raster(_tile.PathToInsert());
            var rid = raster.Import(Tr);

            RasterImage img = new RasterImage() { ImageDefId = rid.ObjectId };
            var v1 = new Vector3d(size, 0, 0);
            var v2 = new Vector3d(0, size, 0);
            // Axes of length size from the origin make the image a square of that side with its
            // corner at the origin.
            var coords = new CoordinateSystem3d(Point3d.Origin, v1, v2);
            img.Orientation = coords;

            img.ImageTransparency = true;
            img.ShowImage = true;
            img.AssociateRasterDef(rid);

            ZWDrawer.Add(img, Tr);

            RasterImage.EnableReactors(true);

            Map = img;

            return ErrorStatus.OK;
        }


    }
}
