using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GIS.Shp;
using NetTopologySuite.Geometries;
using TORSATOR.Services;
using ZwSoft.ZwCAD.Colors;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using ZWLibrary;
using Application = ZwSoft.ZwCAD.ApplicationServices.Core.Application;

namespace TORSATOR
{
    // Applies its decorators, in the order added, to each drawn shape (the entities of one point, line or
    // polygon), in one transaction.
    public class TorsaTorDecorators
    {
        readonly List<ObjectIdCollection> _shapes;
        readonly List<TorsaTorDecorator> _decorators = new List<TorsaTorDecorator>();

        public TorsaTorDecorators(List<ObjectIdCollection> shapes)
        {
            _shapes = shapes;
        }

        // A null decorator (an option that is off) is skipped.
        public void Add(TorsaTorDecorator decorator)
        {
            if (decorator != null)
                _decorators.Add(decorator);
        }

        public void Evaluate()
        {
            using (var tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                foreach (var d in _decorators)
                    foreach (var shape in _shapes)
                        d.Evaluate(shape, tr);
                tr.Commit();
            }
        }
    }

    public abstract class TorsaTorDecorator
    {
        public abstract void Evaluate(ObjectIdCollection shape, Transaction tr);

        // Adds a record of the name to the symbol table (layers, registered applications) when it lacks one; the new
        // record, or null when it was there.
        internal static T AddRecord<T>(ObjectId table, string name, Transaction tr) where T : SymbolTableRecord, new()
        {
            if (((SymbolTable)tr.GetObject(table, OpenMode.ForRead)).Has(name))
                return null;
            var record = new T { Name = name };
            ((SymbolTable)tr.GetObject(table, OpenMode.ForWrite)).Add(record);
            tr.AddNewlyCreatedDBObject(record, true);
            return record;
        }

        protected static LayerTableRecord AddLayer(string name, Transaction tr)
        {
            return AddRecord<LayerTableRecord>(Application.DocumentManager.MdiActiveDocument.Database.LayerTableId, name, tr);
        }

        protected static void SetLayer(ObjectIdCollection shape, string layer, Transaction tr)
        {
            foreach (ObjectId id in shape)
                ((Entity)tr.GetObject(id, OpenMode.ForWrite)).Layer = layer;
        }

        // The value of the field in the shape's attribute data, as text; "" when it has none.
        protected static string FieldText(ObjectIdCollection shape, string field, Transaction tr)
        {
            object value = null;
            ShpEntityFactory.Create(shape[0], tr)?.Values.TryGetValue(field, out value);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    // Puts every shape on one layer.
    public class SHP_Importer_LayerDecorator : TorsaTorDecorator
    {
        readonly string _layer;

        public SHP_Importer_LayerDecorator(string layer)
        {
            _layer = layer;
        }

        public override void Evaluate(ObjectIdCollection shape, Transaction tr)
        {
            AddLayer(_layer, tr);
            SetLayer(shape, _layer, tr);
        }
    }

    // Puts each shape on the layer named by its value of the field (a shape without a value stays where it is);
    // with random colours each layer it adds gets a random colour.
    public class SHP_Importer_ByFieldLayerDecorator : TorsaTorDecorator
    {
        static readonly Random random = new Random();
        readonly string _field;
        readonly bool _randomColors;

        public SHP_Importer_ByFieldLayerDecorator(string field, bool randomColors)
        {
            _field = field;
            _randomColors = randomColors;
        }

        public override void Evaluate(ObjectIdCollection shape, Transaction tr)
        {
            var layer = FieldText(shape, _field, tr);
            if (layer == "")
                return;
            var added = AddLayer(layer, tr);
            if (added != null && _randomColors)
                added.Color = Color.FromColorIndex(ColorMethod.ByAci, (short)random.Next(1, 256));
            SetLayer(shape, layer, tr);
        }
    }

    // Labels each shape with its value of the field, on the shape's layer: at a point, at a vertex in the middle
    // of a line, inside a polygon.
    public class SHP_Importer_LabelingDecorator : TorsaTorDecorator
    {
        readonly SHP_Import_LabelingOptions _options;

        public SHP_Importer_LabelingDecorator(SHP_Import_LabelingOptions options)
        {
            _options = options;
        }

        public override void Evaluate(ObjectIdCollection shape, Transaction tr)
        {
            var text = FieldText(shape, _options.Field, tr);
            if (text == "")
                return;
            var first = (Entity)tr.GetObject(shape[0], OpenMode.ForRead);
            var label = new DBText { Position = Position(shape, tr), Height = _options.TextHeight, TextString = text, Layer = first.Layer };
            ZWDrawer.Add(label, tr);
        }

        static Point3d Position(ObjectIdCollection shape, Transaction tr)
        {
            var first = tr.GetObject(shape[0], OpenMode.ForRead);
            if (first is DBPoint)
                return ((DBPoint)first).Position;
            var f = new GeometryFactory();
            var rings = shape.Cast<ObjectId>().Select(id => Shp_SelectorByArea.Vertices((Polyline)tr.GetObject(id, OpenMode.ForRead))).ToList();
            var g = ((Polyline)first).Closed ? (Geometry)f.CreatePolygon(f.CreateLinearRing(rings[0]), rings.Skip(1).Select(f.CreateLinearRing).ToArray()) : f.CreateLineString(rings[0]);
            var c = g.InteriorPoint.Coordinate;
            return new Point3d(c.X, c.Y, 0);
        }
    }

    // Fills each polygon (its rings, holes left empty) with a hatch of the pattern, scale and colour, on its layer.
    public class SHP_Importer_FillDecorator : TorsaTorDecorator
    {
        readonly SHP_Import_HatchingOptions _options;

        public SHP_Importer_FillDecorator(SHP_Import_HatchingOptions options)
        {
            _options = options;
        }

        public override void Evaluate(ObjectIdCollection shape, Transaction tr)
        {
            var hatch = new Hatch { Layer = ((Entity)tr.GetObject(shape[0], OpenMode.ForRead)).Layer, ColorIndex = _options.Color, PatternScale = _options.Scale };
            ZWDrawer.Add(hatch, tr);
            hatch.SetHatchPattern(HatchPatternType.PreDefined, _options.Pattern);
            foreach (ObjectId ring in shape)
                hatch.AppendLoop(HatchLoopTypes.Default, new ObjectIdCollection(new[] { ring }));
        }
    }
}
