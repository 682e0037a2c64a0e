// Stand-in for the map servers: WMS 1.3.0 at /wms. GetCapabilities lists the layers of data/wms_layers.txt
// (a root group with its children); GetMap draws the asked BBOX (a grid at round coordinates), CRS and LAYERS
// and each layer's extent in the asked size and format; what it cannot serve answers an XML ServiceException.
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DotSpatial.Projections;

namespace MapServers
{
	static class Wms
	{
		static readonly XNamespace ns = "http://www.opengis.net/wms", xlink = "http://www.w3.org/1999/xlink";
		static readonly string[] crss = { "EPSG:4326", "EPSG:2180", "EPSG:2176", "EPSG:2177", "EPSG:2178", "EPSG:2179" },
			formats = { "image/png", "image/jpeg" };
		const int MaxSize = 4096;
		static readonly CultureInfo inv = CultureInfo.InvariantCulture;

		/// <summary>name, title, west, south, east, north; the first is the root group.</summary>
		static readonly (string name, string title, string box)[] layers = Data.Lines("wms_layers.txt")
			.Select(l => l.Split(';')).Select(p => (p[0], p[1], p[2])).ToArray();

		public static Answer Answer(NameValueCollection q, string url)
		{
			try
			{
				switch ((q["REQUEST"] ?? "").ToLowerInvariant())
				{
					case "getcapabilities": return Capabilities(url);
					case "getmap": return GetMap(q);
					default: throw new WmsError("OperationNotSupported", "REQUEST must be GetCapabilities or GetMap");
				}
			}
			catch (WmsError e)
			{
				return MapServers.Answer.Xml(new XDocument(new XElement(XName.Get("ServiceExceptionReport", "http://www.opengis.net/ogc"),
					new XAttribute("version", "1.3.0"),
					new XElement(XName.Get("ServiceException", "http://www.opengis.net/ogc"), e.Code == null ? null : new XAttribute("code", e.Code), e.Message))));
			}
		}

		static Answer Capabilities(string url)
		{
			XElement E(string name, params object[] content) => new XElement(ns + name, content);
			XElement Online() => E("OnlineResource", new XAttribute(xlink + "type", "simple"), new XAttribute(xlink + "href", url + "?"));
			XElement Op(string name, params string[] fmts) => E(name, fmts.Select(f => E("Format", f)), E("DCPType", E("HTTP", E("Get", Online()))));
			XElement Layer((string name, string title, string box) l, params object[] more)
			{
				var b = l.box.Split(' ');
				return E("Layer", E("Name", l.name), E("Title", l.title), more.Take(1), E("EX_GeographicBoundingBox",
					E("westBoundLongitude", b[0]), E("eastBoundLongitude", b[2]), E("southBoundLatitude", b[1]), E("northBoundLatitude", b[3])), more.Skip(1));
			}
			return MapServers.Answer.Xml(new XDocument(E("WMS_Capabilities", new XAttribute("version", "1.3.0"), new XAttribute(XNamespace.Xmlns + "xlink", xlink),
				E("Service", E("Name", "WMS"), E("Title", "Map server stand-in WMS"), Online(), E("MaxWidth", MaxSize), E("MaxHeight", MaxSize)),
				E("Capability",
					E("Request", Op("GetCapabilities", "text/xml"), Op("GetMap", formats)),
					E("Exception", E("Format", "XML")),
					// The CRS list sits on the root layer; its children inherit it.
					Layer(layers[0], crss.Select(c => E("CRS", c)).ToArray(), layers.Skip(1).Select(l => Layer(l)))))));
		}

		static Answer GetMap(NameValueCollection q)
		{
			// SERVICE, VERSION and STYLES are never read, so a GetMap without them still draws; in
			// WMS 1.3.0 all three are required, and a STYLES value that names an unknown style
			// gives StyleNotDefined.
			var names = Required(q, "LAYERS").Split(',');
			var unknown = names.FirstOrDefault(n => layers.All(l => l.name != n));
			if (unknown != null) throw new WmsError("LayerNotDefined", "Layer '" + unknown + "' is not offered");
			var crs = Required(q, "CRS");
			if (!crss.Contains(crs, StringComparer.OrdinalIgnoreCase)) throw new WmsError("InvalidCRS", "CRS '" + crs + "' is not offered");
			var format = Required(q, "FORMAT");
			if (!formats.Contains(format)) throw new WmsError("InvalidFormat", "FORMAT '" + format + "' is not offered");
			var b = Required(q, "BBOX").Split(',').Select(v => double.TryParse(v, NumberStyles.Float, inv, out var d) ? d : double.NaN).ToArray();
			if (b.Length != 4 || b.Any(double.IsNaN) || b[0] >= b[2] || b[1] >= b[3]) throw new WmsError(null, "BBOX must be minx,miny,maxx,maxy");
			if (!int.TryParse(Required(q, "WIDTH"), out int w) || !int.TryParse(Required(q, "HEIGHT"), out int h) || w < 1 || h < 1 || w > MaxSize || h > MaxSize)
				throw new WmsError(null, "WIDTH and HEIGHT must be 1.." + MaxSize);
			// In 1.3.0 every offered CRS puts the north axis first: EPSG:4326 (lat,lon), 2180 and 2176-2179 (northing,easting).
			double s = b[0], west = b[1], n = b[2], east = b[3];
			bool png = format == "image/png", clear = png && "TRUE".Equals(q["TRANSPARENT"], StringComparison.OrdinalIgnoreCase);
			using (var bmp = new Bitmap(w, h))
			using (var g = Graphics.FromImage(bmp))
			using (var font = new Font(FontFamily.GenericSansSerif, 9))
			{
				// BGCOLOR is ignored: an opaque map is always white, whereas WMS 1.3.0 fills it
				// with the colour asked and uses white only by default.
				g.Clear(clear ? Color.Transparent : Color.White);
				double step = Step(Math.Max(east - west, n - s));
				for (double x = Math.Ceiling(west / step) * step; x <= east; x += step)
				{
					float px = (float)((x - west) / (east - west) * w);
					g.DrawLine(Pens.SteelBlue, px, 0, px, h);
					g.DrawString(x.ToString("0.######", inv), font, Brushes.SteelBlue, px + 2, h - 14);
				}
				for (double y = Math.Ceiling(s / step) * step; y <= n; y += step)
				{
					float py = (float)((n - y) / (n - s) * h);
					g.DrawLine(Pens.IndianRed, 0, py, w, py);
					g.DrawString(y.ToString("0.######", inv), font, Brushes.IndianRed, 2, py - 14);
				}
				// Each layer's extent (its geographic box, edges sampled so that they bend in a projected CRS).
				var colors = new[] { Color.ForestGreen, Color.DarkOrange, Color.Purple, Color.Teal };
				// Each asked name draws only its own box, the root group included, whereas in WMS
				// 1.3.0 asking for a named group layer portrays all of its nested layers at once.
				for (int i = 0; i < names.Length; i++)
				{
					var e = layers.First(l => l.name == names[i]).box.Split(' ').Select(v => double.Parse(v, inv)).ToArray();
					double[] c = { e[0], e[1], e[2], e[1], e[2], e[3], e[0], e[3] }; // SW, SE, NE, NW
					var xy = Enumerable.Range(0, 40).SelectMany(k =>
					{
						int a = k / 10 * 2, b2 = (a + 2) % 8;
						double t = k % 10 / 10.0;
						return new[] { c[a] + t * (c[b2] - c[a]), c[a + 1] + t * (c[b2 + 1] - c[a + 1]) };
					}).ToArray();
					int code = int.Parse(crs.Substring(5));
					if (code != 4326) Reproject.ReprojectPoints(xy, null, ProjectionInfo.FromEpsgCode(4326), ProjectionInfo.FromEpsgCode(code), 0, 40);
					using (var pen = new Pen(colors[i % colors.Length], 3))
						g.DrawPolygon(pen, Enumerable.Range(0, 40).Select(k => new PointF(
							(float)((xy[2 * k] - west) / (east - west) * w), (float)((n - xy[2 * k + 1]) / (n - s) * h))).ToArray());
				}
				var text = crs + "\n" + string.Join(",", b.Select(v => v.ToString(inv))) + "\n" + string.Join("\n",
					names.Select(nm => nm + ": " + layers.First(l => l.name == nm).title));
				g.FillRectangle(Brushes.White, new RectangleF(new PointF(2, 2), g.MeasureString(text, font) + new SizeF(4, 4)));
				g.DrawString(text, font, Brushes.Black, 4, 4);
				var ms = new MemoryStream();
				bmp.Save(ms, png ? ImageFormat.Png : ImageFormat.Jpeg);
				return new Answer(format, ms.ToArray());
			}
		}

		/// <summary>A round grid step (1, 2 or 5 times a power of ten) giving a few lines over the span.</summary>
		static double Step(double span)
		{
			double p = Math.Pow(10, Math.Floor(Math.Log10(span / 5)));
			return new[] { 1, 2, 5, 10 }.Select(f => f * p).First(st => span / st <= 10);
		}

		static string Required(NameValueCollection q, string name) =>
			string.IsNullOrEmpty(q[name]) ? throw new WmsError("MissingParameterValue", name + " is missing") : q[name];

		sealed class WmsError : Exception
		{
			public readonly string Code;
			public WmsError(string code, string message) : base(message) { Code = code; }
		}
	}
}
