using System;
using System.Threading;
using GIS.Model;
using Library;

namespace GIS.Utils
{
    // Downloads server + request into the target file, waiting for it; keeps the last failure.
    public class GisClient
    {
        GisImport_Log _log;

        public GisClient(string server, string targetPath, ref GisImport_Log log)
        {
            Server = server;
            Targetpath = targetPath;
            _log = log;
        }

        public string Server { get; }
        public string Targetpath { get; }
        public Exception ErrorStatus { get; private set; }

        public void Download(IGisRequest request)
        {
            Download(Server + request);
        }

        // Downloads a whole URL (a query that names its server itself).
        public void Download(string url)
        {
            _log.Downloading(url);
            _log.DownloadWillStart(Targetpath);
            ErrorStatus = null;
            try
            {
                UserFile.EnsurePathExist(Targetpath);
                using (var client = new HttpClientDownloadWithProgress(url, Targetpath, CancellationToken.None))
                    client.StartDownload().Wait();
                _log.DownloadComplete();
            }
            catch (Exception e)
            {
                ErrorStatus = e is AggregateException ? e.InnerException : e;
                _log.Exception(ErrorStatus);
            }
        }
    }
}
