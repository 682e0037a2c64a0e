/*
 * Checks a downloaded map file before use and writes one verdict to the import log. IsValid runs
 * its checks in a fixed order and stops at the first failure: empty path, missing file, an XML
 * reply with a ServiceException, a file that will not load as a Bitmap, and an image that
 * Library.Histogram reports as single-coloured. The extension methods below supply the log
 * messages.
 */
using GIS.Utils;
using System.Drawing;
using System.IO;
using System.Xml;

namespace WMS
{
    public class WMS_Map_Validator
    {
        private WMS_Map _map;

        private GisImport_Log _log;

        public bool IsValid()
        {
            if (string.IsNullOrEmpty(_map.RasterPath))
            {
                _log.MapValidateEmptyPath();
                return false;
            }
            if (!File.Exists(_map.RasterPath))
            {
                _log.MapValidateFileNoExist(_map.RasterPath);
                return false;
            }
            // Runs before the image check, so a server error reply is logged with its own text
            // instead of as an invalid image.
            if (isError())
            {
                _log.MapIsError(_map);
                return false;
            }
            if (!isImage())
            {
                _log.MapIsNotImage();
                return false;
            }
            if (!hasValidHistogram())
            {
                _log.MapIsSingleColor();
                return false;
            }
            _log.MapIsValid(_map.RasterPath);
            return true;
        }

        /// <summary>
        /// Loading into a Bitmap is the test, and any exception means the file is not an image; the
        /// using block disposes the bitmap so the file is not left locked.
        /// </summary>
        private bool isImage()
        {
            try
            {
                using (new Bitmap(_map.RasterPath))
                    return true;
            }
            catch
            {
                return false;
            }
        }

        private bool hasValidHistogram()
        {
            return new Library.Histogram().HasMoreColors(_map.RasterPath, 1);
        }

        /// <summary>
        /// An image file fails XML parsing with an XmlException, which is a SystemException, so it
        /// counts as no error; only parsable XML containing a ServiceException element counts as
        /// one.
        /// </summary>
        private bool isError()
        {
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(_map.RasterPath);
                return xmlDocument.GetElementsByTagName("ServiceException").Count > 0;
            }
            catch (System.SystemException) { return false; }
        }

        public WMS_Map_Validator(WMS_Map map, ref GisImport_Log log)
        {
            _map = map;
            _log = log;
        }


    }

    public static class WMSValidator_Log_Extender
    {
        public static void MapValidateEmptyPath(this GisImport_Log log)
        {
            log.Print("MapValidate: Empty path ! ");
        }

        public static void MapValidateFileNoExist(this GisImport_Log log, string path)
        {
            log.Print("MapValidate: File no exist ! " + path );
        }

        /// <summary>
        /// Reloads the file and logs all its text; any failure while reading it is swallowed and
        /// nothing is logged.
        /// </summary>
        public static void MapIsError(this GisImport_Log log, WMS_Map map)
        {
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(map.RasterPath);
                xmlDocument.GetElementsByTagName("ServiceException");
                log.Print("MapValidate: ErrorDownloaded ! " + xmlDocument.InnerText);
            }
            catch { }
        }

        public static void MapIsNotImage(this GisImport_Log log)
        {
            log.Print("MapValidate: Map is invalid image ! ");
        }

        public static void MapIsSingleColor(this GisImport_Log log)
        {
            log.Print("MapValidate: Map is single color image! ");
        }

        public static void MapIsValid(this GisImport_Log log, string path)
        {
            log.Print("MapValidate: valid map dowloaded ! " + path );
        }
    }
}
