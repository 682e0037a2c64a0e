/*
 * Downloads one request's response from a server into a local file. The URL is the server address
 * followed by the request's ToString. Progress, cancel and completion from
 * HttpClientDownloadWithProgress are re-raised as data-less events of this class. Each stage is
 * also written to the log. Set Token before calling Evaluate.
 */
using System;
using System.Threading;
using GIS.Model;
using GIS.Utils;

namespace WFS
{
  public class WFS_Client
  {
    private GisImport_Log _log;
    private readonly string address;
    public IGisRequest Request;
    public CancellationToken Token;

    public delegate void DownloadCanceledHandler();
    public delegate void DownloadCompletedHandler();
    public delegate void ProgressHandler();
    public event DownloadCanceledHandler  DownloadCanceled;
    public event DownloadCompletedHandler DownloadCompleted;
    public event ProgressHandler          ProgressChanged;

    private string _path;

    public WFS_Client(string path, string server, IGisRequest request, ref GisImport_Log log)
    {
      Request = request;
      _log = log;
      _path = path;
      address = server;
    }

    public void Evaluate()
    {
      _log.Downloading(docUrl);
      _log.DownloadWillStart(Path);

      try
      {
        // Wait blocks the calling thread until the download ends. Any exception, including the
        // AggregateException from Wait, is logged and not rethrown, so DownloadComplete is logged
        // only on success.
        using (var client = new HttpClientDownloadWithProgress(docUrl, _path, Token))
        {
          client.ProgressChanged += onDownloadingStep;
          client.DownloadCanceled   += onCancel;
          client.DownloadCompleted  += onDownloaded;
          client.StartDownload().Wait();
        }
        _log.DownloadComplete();
      }
      catch (Exception er)
      {
        _log.Exception(er);
      }
      return;
    }

    public string Path => _path;

    private void onCancel()
    {
      DownloadCanceled?.Invoke();
    }

    private void onDownloaded()
    {
      DownloadCompleted?.Invoke();
    }
    private string docUrl => address + Request.ToString();

    void onDownloadingStep(long? totalFileSize, long totalBytesDownloaded, double? progressPercentage)
    {
      // The size and progress figures go to the log unchanged; the event itself carries no data.
      _log.ProgressChanged(totalFileSize, totalBytesDownloaded, progressPercentage);
      ProgressChanged?.Invoke();
    }
  }
}
