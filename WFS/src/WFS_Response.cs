/*
 * Loads an XML file into xdoc for subclasses; an empty path or a missing file leaves xdoc null.
 */
using System.IO;
using System.Xml.Linq;

namespace WFS
{
  public class WFS_Response
  {
    protected XDocument xdoc;

    public WFS_Response(string path)
    {
      if (string.IsNullOrEmpty(path))
      {
        return;
      }

      if (!File.Exists(path))
      {
        return;
      }

      xdoc = XDocument.Load(path);
    }
  }
}
