using System;
using Library;

namespace GIS.Utils
{
    // A named import log over a Logger: each line starts with the log's name (none when it is "").
    public class GisImport_Log
    {
        readonly Logger _logger;
        readonly string _name;

        public GisImport_Log(Logger logger, string name)
        {
            _logger = logger;
            _name = name;
        }

        public void Print(string msg)
        {
            _logger.Write(_name == "" ? msg : _name + ": " + msg);
        }

        public void Exception(Exception e)
        {
            Print(e.GetType().Name + ": " + e.Message);
        }

        public void Downloading(string url)
        {
            Print("Downloading " + url);
        }

        public void DownloadWillStart(string path)
        {
            Print("Saving to " + path);
        }

        public void DownloadComplete()
        {
            Print("Download finished");
        }

        public void ProgressChanged(long? total, long done, double? pct)
        {
            Print("Downloaded " + done + (total.HasValue ? " of " + total + " bytes (" + pct.Value.ToString("0") + "%)" : " bytes"));
        }

        public void NullRangeSelected()
        {
            Print("No valid range selected");
        }
    }
}
