/*
 * Reads a loaded WFS GetCapabilities document. From its FeatureType elements it exposes layers,
 * type names, the combined extent and the coordinate systems. Each property re-queries xdoc on
 * every access, so nothing is cached. All of them need xdoc to be non-null, which IsValid reports.
 */
using DotSpatial.Projections;
using GIS.Model;
using GML.OGC;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WFS
{
  public class WFS_Capabilities_Response : WFS_Response, IGisDataConfig
  {
    /// <summary>
    /// GetCapabilitites 部分の応答
    /// </summary>
    /// <param name="path"></param>
    public WFS_Capabilities_Response(string path) : base(path) { }

    public GisLayers Layers
    {
      get
      {
        var layers = new GisLayers();
        // Titles and names are paired by position across all feature types. The loop runs over the
        // title count, so extra names are ignored and a missing name throws an out-of-range error.
        var titles = (from n in Features.Descendants(Ns + "Title")
                      select n.Value).ToList();
        var names = (from n in Features.Descendants(Ns + "Name")
                     select n.Value).ToList();
        for (int i = 0; i < titles.Count; i++)
        {
          layers.Add(new GisLayer(names[i], titles[i]));
        }

        return layers;
      }
    }

    public string Title { get; set; }

    public Dictionary<string, string> Typenames
    {
      get
      {
        var dict = new Dictionary<string, string>();
        var titles = (from n in Features.Descendants(Ns + "Title")
                      select n.Value).ToList();
        var names = (from n in Features.Descendants(Ns + "Name")
                     select n.Value).ToList();
        for (int i = 0; i < titles.Count; i++)
        {
          // Dictionary.Add throws when two feature types share a name.
          dict.Add(names[i], titles[i]);
        }

        return dict;
      }
    }

    /// <summary>
    /// The namespace is the root's default one, so elements are matched in whatever namespace the
    /// server declares as default.
    /// </summary>
    private XNamespace Ns => xdoc.Root.GetDefaultNamespace();
    IEnumerable<XElement> Features => xdoc.Descendants(Ns + "FeatureType");

    public WFS_Area Area
    {
      get
      {
        // Each WGS84BoundingBox gives its first child as the lower corner and its last child as
        // the upper corner. The result spans all of them: lower corners "10 40" and "5 45" give
        // minX 5 and minY 40. With no boxes, Min throws on the empty sequence.
        var els = Features.Descendants("{http://www.opengis.net/ows/1.1}WGS84BoundingBox");

        var minPoints = (from bbox in els
                         select bbox.FirstNode)
                            .Cast<XElement>();
        var maxPoints = (from bbox in els
                         select bbox.LastNode)
                          .Cast<XElement>();

        var minX = minPoints.Min(x => Xof(x));
        var minY = minPoints.Min(x => Yof(x));

        var maxX = maxPoints.Max(x => Xof(x));
        var maxY = maxPoints.Max(x => Yof(x));

        var p0 = new NetTopologySuite.Geometries.Point(minX, minY, 0);
        var p1 = new NetTopologySuite.Geometries.Point(maxX, maxY, 0);
        var crc = ProjectionInfo.FromEpsgCode(4326);

        return new WFS_Area(p0, p1, crc);
      }
    }
    private NumberFormatInfo format => CultureInfo.CurrentCulture.NumberFormat;
    private double Xof(XElement element)
    {
      // Takes the first space-separated token and turns "." into the culture's decimal separator
      // before parsing with that culture. So "139.7 35.6" yields 139.7 even where a comma is the
      // separator. Yof uses the last token.
      return double.Parse(element.Value.Split(' ').First().Replace(".", format.NumberDecimalSeparator), format);
    }

    private double Yof(XElement element)
    {
      return double.Parse(element.Value.Split(' ').Last().Replace(".", format.NumberDecimalSeparator), format);
    }
    ///<summary>サーバーが提供する全OtherCRSをGML形式のリストにして返すプロパティ</summary>        

    public List<string> CRSs
    {
      get
      {
        // The default CRS is placed first, and Distinct keeps first occurrences. A default A with
        // others [B, A] gives [A, B], so the default stays at index 0.
        var crsList = (from e in Features.Descendants(Ns + "OtherCRS")
                       select e.Value).ToList();
        // デフォルトのCRSを先頭に追加する
        crsList.Insert(0, DefaultCRS_GML);
        // ダブりを排除する
        return crsList.Distinct().ToList();
      }
    }

    public string DefaultCRS_GML
    {
      get
      {
        // Takes the first DefaultCRS anywhere in the feature types; First throws when there is
        // none.
        return (from e in Features.Descendants(Ns + "DefaultCRS")
                select e.Value).First();
      }
    }

    public ProjectionInfo DefaultCRS
    {
      get
      {
        return CRS.ByGMLCode(DefaultCRS_GML).Projection;
      }
    }

    public bool IsValid
    {
      get
      {
        // False only when the base constructor skipped loading because the path was empty or the
        // file was missing.
        if (xdoc == null) { return false; }
        return true;
      }
    }
  }
}
