/*
 * Evaluate loads the whole XML document, and Read turns each feature element into its attribute
 * values and a flat list of parts. Parts walks the geometry recursively down to the GML
 * primitives, and Coords parses their numbers. Only then does Draw add the entities, all in one
 * transaction that is committed after the last part. Any failure while loading or reading stops
 * the import before an entity is made, and Evaluate catches it and logs it. Path and Inverted must
 * be set before Evaluate, since Coords reads Inverted.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GIS.Utils;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using ZWLibrary;
using Application = ZwSoft.ZwCAD.ApplicationServices.Core.Application;

namespace TORSATOR.Services
{
    // Draws the features of a GML file (GML 3.2 as a WFS 2.0 server returns it, GML 3.1, GML 2) into the active
    // drawing with their attribute data (ShpEntity): a point as a DBPoint, a line as a Polyline, each polygon ring
    // as a closed Polyline, one entity per part of a multi-geometry. X and Y are swapped when Inverted. With
    // byTypeLayers each feature type goes on a layer named after it. The log tells what was read and drawn, or
    // why nothing was: the file is read whole before anything is drawn.
    public class GML_Importer
    {
        /// <summary>
        /// One drawable primitive: a Point takes only its first coordinate, and Closed marks a
        /// LinearRing. Each coordinate array holds at least X and Y.
        /// </summary>
        class Part { public bool Point, Closed; public List<double[]> Coords; }
        /// <summary>
        /// A multi-geometry or a polygon with holes gives several parts, in document order.
        /// </summary>
        class Feature { public ShpEntity Data; public List<Part> Parts; }

        /// <summary>
        /// Every message of Evaluate goes to this log object shared with the caller.
        /// </summary>
        GisImport_Log _log;
        readonly bool _byTypeLayers;

        public bool Inverted { get; set; }
        public string Path { get; set; }

        public GML_Importer(ref GisImport_Log log, bool byTypeLayers)
        {
            _log = log;
            _byTypeLayers = byTypeLayers;
        }

        /// <summary>
        /// GmlPanel.Imported is reached only when nothing above threw. A failure in Draw leaves its
        /// transaction uncommitted, so none of its entities stay.
        /// </summary>
        public void Evaluate()
        {
            try
            {
                _log.Print("Reading " + Path + (Inverted ? " (X and Y swapped)" : ""));
                var features = Read(XDocument.Load(Path));
                // One entry per feature type with its count, e.g. "Road (12), Building (3)".
                _log.Print(string.Join(", ", features.GroupBy(f => f.Data.Table).Select(g => g.Key + " (" + g.Count() + ")")));
                _log.Print(string.Format(TorsaTor_Text.Get("IDS_GML_Import_ReadNumber"), features.Count));
                int drawn = Draw(features);
                _log.Print(string.Format(TorsaTor_Text.Get("IDS_GML_Import_DrawnNumber"), drawn));
                GmlPanel.Imported(Path, features.Count, drawn);
            }
            catch (SystemException e)
            {
                _log.Print("Nothing drawn from " + Path + ": " + e.Message);
            }
        }

        /// <summary>
        /// One prefix test covers GML 2 and 3.1 (namespace .../gml) and GML 3.2 (.../gml/3.2).
        /// </summary>
        static bool IsGml(XElement e) { return e.Name.NamespaceName.StartsWith("http://www.opengis.net/gml"); }

        // The features are the children of the member elements (wfs:member, gml:featureMember(s)), except
        // the collections that a WFS answer for several types nests in them.
        List<Feature> Read(XDocument doc)
        {
            // An attribute is a non-GML child without child elements, and when a name repeats only
            // its first value is kept. Any child with elements is searched for geometry, so a
            // nested property with sub-elements gives parts, not attributes.
            var features = doc.Descendants()
                .Where(m => m.Name.NamespaceName.StartsWith("http://www.opengis.net/") && new[] { "member", "featureMember", "featureMembers" }.Contains(m.Name.LocalName))
                .SelectMany(m => m.Elements()).Where(f => f.Name.LocalName != "FeatureCollection")
                .Select(f => new Feature
                {
                    Data = new ShpEntity(f.Name.LocalName, f.Elements().Where(p => !IsGml(p) && !p.HasElements)
                        .GroupBy(p => p.Name.LocalName).ToDictionary(g => g.Key, g => ShpEntity.Value(g.First().Value))),
                    Parts = f.Elements().Where(p => p.HasElements).SelectMany(Parts).ToList()
                }).ToList();
            // A well-formed XML file that is not a feature collection also ends here, so the
            // message names its root element.
            if (features.Count == 0)
                throw new InvalidDataException("no GML features under <" + doc.Root.Name.LocalName + ">");
            return features;
        }

        /// <summary>
        /// Any element that is not one of these primitives, GML or not (Polygon, exterior, member
        /// elements), is descended into. This gives a polygon's rings in document order.
        /// </summary>
        IEnumerable<Part> Parts(XElement e)
        {
            var name = IsGml(e) ? e.Name.LocalName : "";
            // Only a LinearRing is closed; a LineString whose ends meet stays an open polyline.
            if (name == "Point" || name == "LineString" || name == "LineStringSegment" || name == "LinearRing")
                return new[] { new Part { Point = name == "Point", Closed = name == "LinearRing", Coords = Coords(e) } };
            return e.Elements().SelectMany(Parts);
        }

        // The coordinates of a primitive: gml:posList (srsDimension on it or an ancestor, else 2), gml:pos,
        // gml:coordinates (with its cs, ts and decimal) or gml:coord.
        List<double[]> Coords(XElement e)
        {
            var points = new List<double[]>();
            foreach (var c in e.Elements().Where(IsGml))
                switch (c.Name.LocalName)
                {
                    case "posList":
                        // srsDimension is looked up from the posList outward. With 3, "1 2 3 4 5
                        // 6" gives the points (1,2,3) and (4,5,6).
                        var dim = c.AncestorsAndSelf().Select(a => (string)a.Attribute("srsDimension")).FirstOrDefault(a => a != null);
                        var n = Numbers(c.Value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries), ".");
                        int d = dim == null ? 2 : int.Parse(dim);
                        // An incomplete trailing tuple is dropped: with d = 2, five numbers give
                        // two points.
                        for (int i = 0; i + d <= n.Length; i += d)
                            points.Add(n.Skip(i).Take(d).ToArray());
                        break;
                    case "pos":
                        points.Add(Numbers(c.Value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries), "."));
                        break;
                    case "coordinates":
                        // The defaults put a comma between numbers and a space between tuples, so
                        // "1,2 3,4" gives (1,2) and (3,4).
                        string cs = (string)c.Attribute("cs") ?? ",", ts = (string)c.Attribute("ts") ?? " ";
                        foreach (var tuple in c.Value.Trim().Split(ts.ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
                            points.Add(Numbers(tuple.Split(cs.ToCharArray()), (string)c.Attribute("decimal") ?? "."));
                        break;
                    case "coord":
                        // The X, Y and, when present, Z children are read in their order, with
                        // invariant parsing.
                        points.Add(c.Elements().Select(x => double.Parse(x.Value, CultureInfo.InvariantCulture)).ToArray());
                        break;
                }
            // A primitive needs at least one point, and each point needs at least X and Y.
            if (points.Count == 0 || points.Any(p => p.Length < 2))
                throw new FormatException("<" + e.Name.LocalName + "> without coordinates");
            // Only X and Y are swapped; a Z stays third.
            if (Inverted)
                points.ForEach(p => { var x = p[0]; p[0] = p[1]; p[1] = x; });
            return points;
        }

        /// <summary>
        /// NumberStyles.Float allows a sign, an exponent and surrounding spaces, but no thousands
        /// separators.
        /// </summary>
        static double[] Numbers(string[] texts, string decimalSign)
        {
            var f = new NumberFormatInfo { NumberDecimalSeparator = decimalSign };
            return texts.Select(t => double.Parse(t, NumberStyles.Float, f)).ToArray();
        }

        int Draw(List<Feature> features)
        {
            // The entities go into the document that is active at this moment.
            var db = Application.DocumentManager.MdiActiveDocument.Database;
            int drawn = 0;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                foreach (var f in features)
                    foreach (var part in f.Parts)
                    {
                        // A point keeps its Z. A line or ring becomes a 2D Polyline, so its Z
                        // values are not kept.
                        var entity = part.Point ? new DBPoint(new Point3d(part.Coords[0][0], part.Coords[0][1], part.Coords[0].Length > 2 ? part.Coords[0][2] : 0)) : (Entity)Polyline(part);
                        if (_byTypeLayers)
                        {
                            TorsaTorDecorator.AddRecord<LayerTableRecord>(db.LayerTableId, f.Data.Table, tr);
                            entity.Layer = f.Data.Table;
                        }
                        ZWDrawer.Add(entity, tr);
                        // The data is written after the entity is added, because Write registers
                        // the application through entity.Database.
                        f.Data.Write(entity, tr);
                        drawn++;
                    }
                tr.Commit();
            }
            return drawn;
        }

        static Polyline Polyline(Part part)
        {
            var pl = new Polyline { Closed = part.Closed };
            // GML closes a ring by repeating its first position. Dropping that repeat, compared on
            // X and Y, keeps the closed polyline from having a zero-length last segment; a square
            // of 5 positions becomes 4 vertices.
            var coords = part.Closed && part.Coords.Count > 1 && part.Coords[0].Take(2).SequenceEqual(part.Coords.Last().Take(2)) ? part.Coords.Take(part.Coords.Count - 1) : part.Coords;
            foreach (var c in coords)
                pl.AddVertexAt(pl.NumberOfVertices, new Point2d(c[0], c[1]), 0, 0, 0);
            return pl;
        }
    }
}
