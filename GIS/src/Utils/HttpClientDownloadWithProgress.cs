using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace GIS.Utils
{
    // Streams the answer to a URL into a file, reporting each chunk; a cancelled download leaves no file.
    // An HTTP error status or a failed connection ends the task with its exception.
    public class HttpClientDownloadWithProgress : IDisposable
    {
        readonly string _url, _path;
        readonly CancellationToken _token;
        readonly HttpClient _client = new HttpClient();

        public event Action<long?, long, double?> ProgressChanged;
        public event Action DownloadCanceled;
        public event Action DownloadCompleted;

        public HttpClientDownloadWithProgress(string url, string destPath, CancellationToken token)
        {
            _url = url;
            _path = destPath;
            _token = token;
        }

        // Continues off the caller's context, so a caller may wait for it on a dialog's thread.
        public async Task StartDownload()
        {
            try
            {
                using (var response = await _client.GetAsync(_url, HttpCompletionOption.ResponseHeadersRead, _token).ConfigureAwait(false))
                {
                    response.EnsureSuccessStatusCode();
                    long? total = response.Content.Headers.ContentLength;
                    using (var input = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    using (var output = File.Create(_path))
                    {
                        var buffer = new byte[8192];
                        long done = 0;
                        int n;
                        while ((n = await input.ReadAsync(buffer, 0, buffer.Length, _token).ConfigureAwait(false)) > 0)
                        {
                            output.Write(buffer, 0, n);
                            done += n;
                            ProgressChanged?.Invoke(total, done, total > 0 ? 100.0 * done / total : null);
                        }
                    }
                }
            }
            catch (OperationCanceledException) when (_token.IsCancellationRequested)
            {
                File.Delete(_path);
                DownloadCanceled?.Invoke();
                return;
            }
            DownloadCompleted?.Invoke();
        }

        public void Dispose()
        {
            _client.Dispose();
        }
    }
}
