using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Geometry;

namespace ZWLibrary
{
    // An image file as a raster definition in the drawing's image dictionary, stored under the
    // file's name without extension.
    public class Raster
    {
        readonly string _path;
        RasterImageDef _def;

        public Raster(string imagePath)
        {
            _path = imagePath;
        }

        string Name
        {
            get
            {
                var file = _path.Substring(_path.LastIndexOfAny(new[] { '\\', '/' }) + 1);
                int dot = file.LastIndexOf('.');
                return dot > 0 ? file.Substring(0, dot) : file;
            }
        }

        // Reuses the definition already stored under the name, or adds and loads a new one.
        public RasterImageDef Import(Transaction tr)
        {
            var db = Cmd.Doc.Database;
            var dictId = RasterImageDef.GetImageDictionary(db);
            if (dictId.IsNull)
                dictId = RasterImageDef.CreateImageDictionary(db);
            var dict = (DBDictionary)tr.GetObject(dictId, OpenMode.ForWrite);
            if (dict.Contains(Name))
                return _def = (RasterImageDef)tr.GetObject(dict.GetAt(Name), OpenMode.ForRead);
            _def = new RasterImageDef { SourceFileName = _path };
            dict.SetAt(Name, _def);
            tr.AddNewlyCreatedDBObject(_def, true);
            _def.Load();
            return _def;
        }

        // Places the image with its lower left corner at the point, scaled to the size's box.
        public void Insert(Point2d lowerLeft, Extents3d size, Transaction tr)
        {
            var def = Import(tr);
            var img = new RasterImage { ImageDefId = def.ObjectId };
            img.Orientation = new CoordinateSystem3d(new Point3d(lowerLeft.X, lowerLeft.Y, 0),
                new Vector3d(size.Width(), 0, 0), new Vector3d(0, size.Height(), 0));
            img.AssociateRasterDef(def);
            ZWDrawer.Add(img, tr);
        }

        public RasterImageDef Def()
        {
            return _def;
        }
    }

    public static class ZWDrawer
    {
        // Appends the entity to the current space.
        public static ObjectId Add(Entity entity, Transaction tr)
        {
            var space = (BlockTableRecord)tr.GetObject(Cmd.Doc.Database.CurrentSpaceId, OpenMode.ForWrite);
            var id = space.AppendEntity(entity);
            tr.AddNewlyCreatedDBObject(entity, true);
            return id;
        }

        // Appends a copy of each entity to the owner record; clones gets the copies' ids.
        public static void Clone(ObjectIdCollection src, ref ObjectIdCollection clones, Transaction tr, BlockTableRecord owner)
        {
            if (clones == null)
                clones = new ObjectIdCollection();
            foreach (ObjectId id in src)
            {
                var copy = (Entity)((Entity)tr.GetObject(id, OpenMode.ForRead)).Clone();
                clones.Add(owner.AppendEntity(copy));
                tr.AddNewlyCreatedDBObject(copy, true);
            }
        }
    }

    public class Entities
    {
        readonly ObjectIdCollection _ids;

        public Entities(ObjectIdCollection ids)
        {
            _ids = ids;
        }

        public void TransformBy(Matrix3d m, Transaction tr)
        {
            foreach (ObjectId id in _ids)
                ((Entity)tr.GetObject(id, OpenMode.ForWrite)).TransformBy(m);
        }
    }

    public static class BlockFactory
    {
        // A new block record named baseName_N with the first N not taken.
        public static BlockTableRecord CreatePseudoAnonymous(string baseName, Transaction tr)
        {
            var bt = (BlockTable)tr.GetObject(Cmd.Doc.Database.BlockTableId, OpenMode.ForWrite);
            int n = 1;
            while (bt.Has(baseName + "_" + n))
                n++;
            var btr = new BlockTableRecord { Name = baseName + "_" + n };
            bt.Add(btr);
            tr.AddNewlyCreatedDBObject(btr, true);
            return btr;
        }
    }

    // Drags a block reference to a point the user gives; its BlockTransform then holds the move.
    public class JigMover
    {
        readonly BlockReference _ref;
        public string Message { get; set; }

        public JigMover(BlockReference reference)
        {
            _ref = reference;
        }

        public bool Evaluate()
        {
            var res = Cmd.Doc.Editor.GetPoint(new PromptPointOptions(Message));
            if (res.Status != PromptStatus.OK)
                return false;
            _ref.Position = res.Value;
            return true;
        }
    }
}
