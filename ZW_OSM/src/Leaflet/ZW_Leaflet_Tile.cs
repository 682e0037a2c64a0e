/*
 * Wraps a raster image drawn as a map tile: the tile's grid address comes from the image name,
 * while its geometry drives placement. Edge finds which side of the image a point lies closest to,
 * Next turns that side into the neighbouring tile address, and MoveTo and Scale transform the
 * image about its minimum corner.
 */
using OSM.Leaflet;
using System;
using System.Collections.Generic;
using System.Linq;
using ZWLibrary;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Runtime;
using static ZW_OSM.commands.OSM_GripOverrule;
using static ZW_OSM.Leaflet.ZW_Leaflet_Tile;

namespace ZW_OSM.Leaflet {
    class ZW_Leaflet_Tile {
        public enum Edges { Left, Right, Top, Bottom }
        public readonly RasterImage Image;

        public ZW_Leaflet_Tile(RasterImage image) {
            Image = image; 
        }

        public ZW_Leaflet_Tile(ObjectId id, Transaction tr) : this(id, tr, OpenMode.ForRead) {

        }

        public ZW_Leaflet_Tile(ObjectId id, Transaction tr, OpenMode mode) {
            if(id.ObjectClass.Name != RXObject.GetClass(typeof(RasterImage)).Name) {
                // Objects that are not raster images leave Image null.
                return;
            }
            Image =  tr.GetObject(id, mode) as RasterImage;
        }

        public Tile Tile {
            get {
                // Decoded anew from the image name on each access.
                return TilePathGenerator.Encode(Image.Name);
            }
        }

        public Tile Next(Point3d px) {
            switch (Edge(px)) {
                case Edges.Right:
                    return TileNeighbourCalculator.NextRigth(Tile);
                case Edges.Left:
                    return TileNeighbourCalculator.NextLeft(Tile);
                case Edges.Top:
                    return TileNeighbourCalculator.NextAbove(Tile);
                case Edges.Bottom:
                default:
                    return TileNeighbourCalculator.NextBelow(Tile);
            }

        }

        public Edges Edge(Point3d px) {
            var ext = Image.GeomExtents;
            var values = new List<double>() {
                System.Math.Abs(px.Y - ext.MaxPoint.Y),
                System.Math.Abs(px.Y - ext.MinPoint.Y),
                System.Math.Abs(px.X - ext.MaxPoint.X),
                System.Math.Abs(px.X - ext.MinPoint.X)
            };

            // The smallest of the four distances wins; on ties IndexOf returns the first, so Top
            // beats Bottom, then Right, then Left. Example: a point 1 unit from the top and 3 from
            // the right reports Top.
            switch (values.IndexOf(values.Min())) {
                case 0:
                    return Edges.Top;
                case 1:
                    return Edges.Bottom;
                case 2:
                    return Edges.Right;
                case 3: 
                    return Edges.Left;
                default:
                    return Edges.Right;
            }
        }

        public void MoveTo(Point3d position) {
            var ext = Image.GeomExtents;
            var px = ext.MinPoint;
            // Translation only: the minimum corner lands exactly on position.
            Image.TransformBy(Matrix3d.Displacement(position - px));
        }

        internal void Scale(double v) {
            var px = Image.GeomExtents.MinPoint;
            // Scaling about the minimum corner keeps that corner in place, so a tile stays
            // anchored where MoveTo put it.
            Image.TransformBy (Matrix3d.Scaling(v,px));
        }

        internal double Size {
            get {
                return Image.GeomExtents.Height();
            }
        }
    }
}
