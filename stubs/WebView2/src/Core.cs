// Stand-in for the browser control's core: it renders nothing and only keeps the current address.
using System;
using System.Threading.Tasks;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2EnvironmentOptions
    {
    }

    public class CoreWebView2Environment
    {
        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder, string userDataFolder, CoreWebView2EnvironmentOptions options)
        {
            return Task.FromResult(new CoreWebView2Environment());
        }
    }

    public class CoreWebView2
    {
        internal Action<string> Navigated;

        // The current address, fragment included.
        public string Source { get; private set; }

        public void Navigate(string uri)
        {
            Source = uri;
            Navigated?.Invoke(uri);
        }
    }
}
