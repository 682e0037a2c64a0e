/*
 * Builds a Leaflet_Map from every raster image found in the drawing, decoding each image into its
 * Tile inside the caller's transaction; an empty map is returned when none are found.
 */
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using OSM.Leaflet;

namespace ZW_OSM.Leaflet {
    class ZW_Leaflet_MapReader {
        public static Leaflet_Map ByPoint(Point3d px, Transaction tr) {
            var selector = new Leaflet_TilesSelector();
            var ids = selector.Select(px);
            if(ids == null) {
                return new Leaflet_Map();
            }
            Leaflet_Map map = new Leaflet_Map();

            foreach (ObjectId id in ids) {
                var ent = new ZW_Leaflet_Tile(id, tr);
                map.Add(ent.Tile);
            }

            return map;
        }
    }
}
