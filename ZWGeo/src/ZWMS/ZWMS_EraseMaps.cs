/*
 * Reacts to raster images being erased from drawings. Once started, EraseMaps_Reactor listens for
 * object erasure in the active document and in each document created later. When a marked map
 * image is erased, ZWMS_Map_Eraser purges its image definition if no other image still uses it.
 * After a Yes from the user, it also deletes the image file from disk. ZWMS_Map holds the object
 * and log shared by the erasers and decides whether an object is a marked map, and errors go to
 * the log passed to Initialize.
 */
using System;
using System.IO;

using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Colors;
using ZwSoft.ZwCAD.EditorInput;
using System.Windows.Forms;
using Library;
using GIS.Utils;
using ZwSoft.ZwCAD.Runtime;

using Application = ZwSoft.ZwCAD.ApplicationServices.Core.Application;
using ZwSoft.ZwCAD.ApplicationServices;

namespace ZWMS
{
    public class EraseMaps_Reactor
    {
        static ITextProvider texts;

        static GisImport_Log _log;
        /// <summary>
        /// Needs an active document, since that document's database is hooked at once; documents
        /// created later are hooked by OnOpenDocument.
        /// </summary>
        public static void Initialize(ITextProvider txts, GisImport_Log log)
        {
            texts = txts;
            _log = log;

            InitEraseMapReactor(Application.DocumentManager.MdiActiveDocument);
            Application.DocumentManager.DocumentCreated += OnOpenDocument;
        }

        static void OnOpenDocument(object sender, DocumentCollectionEventArgs e)
        {
            InitEraseMapReactor(e.Document);
        }
        public static void Terminate()
        {
            Application.DocumentManager.DocumentCreated -= OnOpenDocument;
            // Unhooks only the database of whichever document is active at this moment.
            Application.DocumentManager.MdiActiveDocument.Database.ObjectErased -= OnObjectErased;
        }

        static void InitEraseMapReactor(Document doc)
        {
            doc.Database.ObjectErased += OnObjectErased;
        }

        static void OnObjectErased(object sender, ObjectErasedEventArgs e)
        {
            try
            {
                DBObject obj = e.DBObject;
                // The event also fires on unerase, with Erased set to false; only real erasures of
                // raster images go on.
                if (!e.Erased || !(obj is RasterImage))
                    return;

                new ZWMS_Map_Eraser(obj, texts, ref _log).Erase();
            }
            catch (SystemException exc)
            {
                _log.Exception(exc);
            }


        }
    }

    public class ZWMS_Map_Eraser:ZWMS_Map
    {
        ITextProvider texts;
        string rasterImagePath;
        public ZWMS_Map_Eraser(DBObject obj, ITextProvider txts, ref GisImport_Log log)
            : base(obj, ref log)
        {
            texts = txts;
        }

        public ErrorStatus Erase()
        {
            // Unmarked or non-raster objects return NotSupportedInDemo, and nothing is touched.
            if (!IsInitialized())
                return ErrorStatus.NotSupportedInDemo;

           
            try
            {
                RasterImage img = (RasterImage)_map;
               
                if (img == null)
                    return ErrorStatus.InvalidInput;

                //raster image has been erased
                using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                {
                    // The file path is read before purging, because once the definition is erased
                    // it can no longer give its file name.
                    RasterImageDef raster = tr.GetObject(img.ImageDefId, OpenMode.ForRead) as RasterImageDef;
                    if (raster != null)
                    {
                        rasterImagePath = raster.ActiveFileName;
                    }

                    // When another image still uses the definition, the transaction is disposed
                    // without a commit, and the file is kept without asking.
                    if (img.PurgeDefinition(tr) != ErrorStatus.OK)
                        return ErrorStatus.NothingToDo;
                    tr.Commit();
                }


                // If the user declines, the file stays on disk and OK is still returned.
                if (!askIfEraseFile())
                    return ErrorStatus.OK;
                
                return EraseFile();
            }
            catch (SystemException e)
            {
                _log.Exception(e);
            }
            // Reached only after a logged exception.
            return ErrorStatus.FilerError;
        }

       

        private ErrorStatus EraseFile()
        {
            // An empty path means the definition gave no file name, for example because it was not
            // a RasterImageDef.
            if (String.IsNullOrEmpty(rasterImagePath))
                return ErrorStatus.InvalidInput;

            if (!File.Exists(rasterImagePath))
                return ErrorStatus.FileNotFoundError;

            File.Delete(rasterImagePath);
            return ErrorStatus.OK;
        }

        bool askIfEraseFile()
        {
           
           
            // Button2 makes No the default answer, so pressing Enter keeps the file.
            return MessageBox.Show(texts.get("IDS_MapEraseReactor_prompt"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
           
        }

    }

    /// <summary>
    /// Deletes the image file of a marked raster without the prompt or the definition purge. Its
    /// constructor is private, so only code inside this class can create it.
    /// </summary>
    class ZWMS_MapDef_Eraser : ZWMS_Map
    {
        private ZWMS_MapDef_Eraser(DBObject obj, ref GisImport_Log log)
            : base(obj, ref log)
        {
        }

        string ImagePath
        {
            get
            {
                using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                {
                    RasterImage img = _map as RasterImage;
                    if (img == null)
                        return "";

                    RasterImageDef raster = tr.GetObject(img.ImageDefId, OpenMode.ForRead) as RasterImageDef;
                    string fname = raster.ActiveFileName;

                    tr.Commit();
                    return fname;
                }
            }
        }

        public ErrorStatus Erase()
        {
            if (!IsInitialized())
                return ErrorStatus.NotSupportedInDemo;

            string path = ImagePath;
            
            if (String.IsNullOrEmpty(path))
                return ErrorStatus.InvalidInput;

            if (!File.Exists(path))
                return ErrorStatus.FileNotFoundError;

            File.Delete(path);
            return ErrorStatus.OK;
        }

       
        /// <summary>
        /// Same test as ZWMS_Map.IsInitialized: a marked raster image.
        /// </summary>
        public override bool IsInitialized()
        {
            try
            {
                RasterImage img = (RasterImage)_map;

                if (img == null)
                    return false;

                if (!ZWMS_Map_Marker.IsMarked(img))
                    return false;

                return true;
            }
            catch (InvalidCastException )
            {
                return false;
            }
            catch (SystemException e)
            {
                _log.Exception(e);
            }
            return false;
        }

    }

    /// <summary>
    /// Wraps a drawing object together with the log. Subclasses use _map and _log, and may override
    /// IsInitialized.
    /// </summary>
    public class ZWMS_Map
    {
        protected DBObject _map;
        protected GisImport_Log _log;

        public ZWMS_Map(DBObject obj, ref GisImport_Log log)
        {
            _map = obj;
            _log = log;
       
        }

        public virtual bool IsInitialized()
        {
            try
            {
                // A direct cast: a non-raster object throws InvalidCastException, which gives
                // false without logging, while a null object casts to null and also gives false.
                RasterImage img = (RasterImage)_map;

                if (img == null)
                    return false;

                // Only images carrying the map marker count as maps, so ordinary raster images are
                // ignored.
                if (!ZWMS_Map_Marker.IsMarked(img))
                    return false;

                return true;
            }
            catch (InvalidCastException )
            {
                return false;
            }
            catch (SystemException e)
            {
                _log.Exception(e);
            }
            return false;
        }
         
    }

    public static class RasterDef_Extender
    {
    
      
        //purge definition of raster image, unless another image still shows it
        public static ErrorStatus PurgeDefinition(this RasterImage img, Transaction tr)
        {
            // Walks every entity of every block table record: model space, layouts and block
            // definitions alike. The first other raster found on the same definition stops the
            // purge.
            foreach (ObjectId btrId in (BlockTable)tr.GetObject(img.Database.BlockTableId, OpenMode.ForRead))
                foreach (ObjectId id in (BlockTableRecord)tr.GetObject(btrId, OpenMode.ForRead))
                {
                    RasterImage other = tr.GetObject(id, OpenMode.ForRead) as RasterImage;
                    if (other != null && other.ImageDefId == img.ImageDefId)
                        return ErrorStatus.NothingToDo;
                }
            RasterImageDef raster = tr.GetObject(img.ImageDefId, OpenMode.ForWrite) as RasterImageDef;
            // Unload comes before Erase, so the loaded image data is released first. Both changes
            // take effect only when the caller commits the transaction.
            raster.Unload(true);
            raster.Erase();
            return ErrorStatus.OK;
        }

      
      
    }
}
