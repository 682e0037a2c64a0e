namespace GIS.Utils
{
    // The download and range lines of the import log.
    public partial class GisImport_Log
    {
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
