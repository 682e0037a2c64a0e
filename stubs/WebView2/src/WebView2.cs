// Stand-in for the browser control: no page is drawn; an editable box at the top shows the
// current address, and Enter in it navigates to what the user typed.
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.WinForms
{
    public class CoreWebView2CreationProperties
    {
    }

    public class WebView2 : Control, ISupportInitialize
    {
        readonly AddressBox _address = new AddressBox { Dock = DockStyle.Top };

        public WebView2()
        {
            Controls.Add(_address);
            _address.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter && CoreWebView2 != null)
                {
                    CoreWebView2.Navigate(_address.Text);
                    e.SuppressKeyPress = true;
                }
            };
        }

        // Null until EnsureCoreWebView2Async has completed.
        public CoreWebView2 CoreWebView2 { get; private set; }

        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment)
        {
            if (CoreWebView2 == null)
                CoreWebView2 = new CoreWebView2 { Navigated = uri => _address.Text = uri };
            return Task.FromResult(0);
        }

        public bool AllowExternalDrop { get; set; }
        public CoreWebView2CreationProperties CreationProperties { get; set; }
        public Color DefaultBackgroundColor { get; set; }
        public double ZoomFactor { get; set; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        // Keeps Enter in the box instead of pressing the form's accept button.
        class AddressBox : TextBox
        {
            protected override bool IsInputKey(Keys keyData)
            {
                return keyData == Keys.Enter || base.IsInputKey(keyData);
            }
        }
    }
}
