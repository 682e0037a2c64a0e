// Stand-in for the CAD host: raster images and their definitions, kept in the drawing's image
// dictionary under a name.
using System;
using System.IO;
using ZwSoft.ZwCAD.Geometry;

namespace ZwSoft.ZwCAD.DatabaseServices
{
    public partial class RasterImageDef : DBObject
    {
        public string SourceFileName { get; set; }

        // The full path of the image file (backslashes read as folder separators).
        public string ActiveFileName => Path.GetFullPath(SourceFileName.Replace('\\', Path.DirectorySeparatorChar));

        // This host shows no images: loading only checks that the file is there, unloading has nothing to free.
        public void Load()
        {
            if (!File.Exists(ActiveFileName))
                throw new FileNotFoundException("eFileNotFound", ActiveFileName);
        }

        public void Unload(bool modifyDatabase) { }

        public static ObjectId GetImageDictionary(Database db) { return db.ImageDictionaryId; }

        public static ObjectId CreateImageDictionary(Database db)
        {
            if (db.ImageDictionaryId.IsNull || db.ImageDictionaryId.IsErased)
                db.ImageDictionaryId = db.Add(new DBDictionary(), () => db.ImageDictionaryId = ObjectId.Null);
            return db.ImageDictionaryId;
        }
    }

    // An image placed by its orientation: origin at the lower left, the axes its width and height.
    public partial class RasterImage : Entity
    {
        public ObjectId ImageDefId { get; set; }
        public CoordinateSystem3d Orientation { get; set; }
        public bool ImageTransparency { get; set; }
        public bool ShowImage { get; set; }

        public void AssociateRasterDef(RasterImageDef def) { ImageDefId = def.ObjectId; }

        // Whether new images keep their definitions informed; this host keeps no such links.
        public static void EnableReactors(bool enable) { }

        // The key under which the image's definition is stored in the image dictionary.
        public string Name
        {
            get
            {
                var dict = Database == null ? ObjectId.Null : RasterImageDef.GetImageDictionary(Database);
                return dict.IsNull ? "" : ((DBDictionary)dict.Object).KeyOf(ImageDefId);
            }
        }

        public override Extents3d GeomExtents
        {
            get
            {
                var o = Orientation;
                var e = new Extents3d(o.Origin, o.Origin + o.Xaxis + o.Yaxis);
                e.AddPoint(o.Origin + o.Xaxis);
                e.AddPoint(o.Origin + o.Yaxis);
                return e;
            }
        }

        public override void TransformBy(Matrix3d transform)
        {
            var o = Orientation;
            Orientation = new CoordinateSystem3d(o.Origin.TransformBy(transform), o.Xaxis.TransformBy(transform), o.Yaxis.TransformBy(transform));
        }

        internal override string ListDetails()
        {
            var def = ImageDefId.Object as RasterImageDef;
            return "image=" + Name + (def == null ? "" : " file=" + def.ActiveFileName);
        }
    }
}
