using System.Drawing;

namespace WFS.Properties
{
    // The WFS assembly's images, embedded beside its code.
    internal static class Resources
    {
        internal static Bitmap wfs_import_large =>
            new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("WFS.Properties.wfs_import_large.png"));
    }
}
