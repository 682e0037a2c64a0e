/*
 * Integration test for OSM_ZWMapInserter: Initialize opens a transaction and draws the tiles for a
 * fixed centre at zoom 12 with tile size 10, Evaluate checks the extents of one drawn entity, and
 * Finalize erases the drawn entities and commits. The three steps share the transaction and the
 * _map id collection, so they must run in that order.
 */
using DotSpatial.Projections;
using OSM;
using OSM.Leaflet;
using System;
using ZWTests;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Runtime;

namespace ZW_OSM.Tests.OSM {
    class OSM_ZWMapInserter_Test : T_TestCase {
        private ObjectIdCollection _map;

        
        /// <summary>
        /// Builds a new parameter set on every access.
        /// </summary>
        OSM_Params Request {
            get {
                var ret = new OSM_Params("http://203.0.113.10/hot");
                ret.Add(new ZoomParam(12));
                ret.Add(new CenterParam(new NetTopologySuite.Geometries.Point(19.03878, 49.81212)));

                return ret;
            }
        }

        public override ErrorStatus Initialize() {
            startTransaction();

            var projection = ProjectionInfo.FromEpsgCode(3857);
            var tile = TilesFactory.ByPosition(Request.Center, (int)Request.Zoom);
            OSM_ZWMapInserter map = new OSM_ZWMapInserter(Request.Server.Address, projection, tr);

            map.Draw(tile, 10);
            _map = map.Drawn;
            
            return ErrorStatus.OK;
        }

        public override void Evaluate() {
            // Needs at least six drawn entities; fewer makes the indexer throw.
            int idx = 5;

            var extends = (tr.GetObject(_map[idx], OpenMode.ForRead) as Entity).GeometricExtents;

            ZWAssert.Equals(extends.MinPoint.X, 18.984375, 0.00001);
            ZWAssert.Equals(extends.MinPoint.Y, 49.781264, 0.00001);
            ZWAssert.Equals(extends.MaxPoint.X, 19.07188, 0.001);
            ZWAssert.Equals(extends.MaxPoint.Y, 49.83838, 0.01);
        }

        public override ErrorStatus Finalize() {
            EraseDrawn();
            tr.Commit();
            return ErrorStatus.OK;
        }

    }
}
