// Stand-in for the map servers: WFS 2.0 at /wfs. GetCapabilities lists the feature types of data/wfs_features.txt;
// GetFeature answers a GML 3.2 wfs:FeatureCollection of the TYPENAMES asked, inside BBOX, in SRSNAME (reprojected
// from the data's EPSG:4326 through the DotSpatial stand-in). Axis order: "EPSG:n" is x,y (east first); the urn and
// http URI forms follow the EPSG registry, which puts the north axis first for every offered code (4326, 2180 and
// 2176-2179).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using DotSpatial.Projections;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;

namespace MapServers
{
	static class Wfs
	{
		static readonly XNamespace wfs = "http://www.opengis.net/wfs/2.0", ows = "http://www.opengis.net/ows/1.1",
			gml = "http://www.opengis.net/gml/3.2", xlink = "http://www.w3.org/1999/xlink", demo = "urn:stand-in:demo";
		const int DataCode = 4326;
		static readonly int[] codes = { 4326, 2180, 2176, 2177, 2178, 2179 };
		static string Urn(int code) => "urn:ogc:def:crs:EPSG::" + code;
		static readonly CultureInfo inv = CultureInfo.InvariantCulture;

		sealed class FeatureType
		{
			public string Name, Title;
			public string[] Fields;
			public readonly List<(Geometry geom, string[] values)> Features = new List<(Geometry, string[])>();
			public string Local => Name.Substring(Name.IndexOf(':') + 1);
		}

		static readonly List<FeatureType> types = Load();

		static List<FeatureType> Load()
		{
			var list = new List<FeatureType>();
			var wkt = new WKTReader();
			foreach (var p in Data.Lines("wfs_features.txt").Select(l => l.Split('|')))
				if (p[0].StartsWith("type "))
					list.Add(new FeatureType { Name = p[0].Substring(5), Title = p[1], Fields = p[2].Split(',') });
				else
					list.Last().Features.Add((wkt.Read(p[0]), p.Skip(1).ToArray()));
			return list;
		}

		public static Answer Answer(NameValueCollection q, string url)
		{
			try
			{
				// SERVICE, VERSION and ACCEPTVERSIONS are never read, so a request with any value
				// or none is answered; a WFS 2.0 server requires SERVICE=WFS on every key-value
				// request.
				switch ((q["REQUEST"] ?? "").ToLowerInvariant())
				{
					case "getcapabilities": return Capabilities(url);
					case "getfeature": return GetFeature(q);
					// DescribeFeatureType, ListStoredQueries and DescribeStoredQueries, which a
					// WFS 2.0 server offers even at its simplest conformance class, end here in an
					// OperationNotSupported report.
					default: throw new WfsError("OperationNotSupported", "request", "REQUEST must be GetCapabilities or GetFeature");
				}
			}
			catch (WfsError e)
			{
				return MapServers.Answer.Xml(new XDocument(new XElement(ows + "ExceptionReport", new XAttribute("version", "2.0.0"),
					new XElement(ows + "Exception", new XAttribute("exceptionCode", e.Code), new XAttribute("locator", e.Locator),
						new XElement(ows + "ExceptionText", e.Message)))), 400);
			}
		}

		static Answer Capabilities(string url)
		{
			XElement Op(string name) => new XElement(ows + "Operation", new XAttribute("name", name),
				new XElement(ows + "DCP", new XElement(ows + "HTTP", new XElement(ows + "Get", new XAttribute(xlink + "href", url + "?")))));
			string Corner(double x, double y) => x.ToString(inv) + " " + y.ToString(inv);
			return MapServers.Answer.Xml(new XDocument(new XElement(wfs + "WFS_Capabilities", new XAttribute("version", "2.0.0"),
				new XAttribute("xmlns", wfs), new XAttribute(XNamespace.Xmlns + "ows", ows), new XAttribute(XNamespace.Xmlns + "xlink", xlink),
				new XAttribute(XNamespace.Xmlns + "demo", demo),
				new XElement(ows + "ServiceIdentification", new XElement(ows + "Title", "Map server stand-in WFS"),
					new XElement(ows + "ServiceType", "WFS"), new XElement(ows + "ServiceTypeVersion", "2.0.0")),
				new XElement(ows + "OperationsMetadata", Op("GetCapabilities"), Op("GetFeature")),
				new XElement(wfs + "FeatureTypeList", types.Select(t =>
				{
					var env = new Envelope();
					t.Features.ForEach(f => env.ExpandToInclude(f.geom.EnvelopeInternal));
					return new XElement(wfs + "FeatureType", new XElement(wfs + "Name", t.Name), new XElement(wfs + "Title", t.Title),
						new XElement(wfs + "DefaultCRS", Urn(DataCode)), codes.Where(c => c != DataCode).Select(c => new XElement(wfs + "OtherCRS", Urn(c))),
						new XElement(ows + "WGS84BoundingBox", new XElement(ows + "LowerCorner", Corner(env.MinX, env.MinY)),
							new XElement(ows + "UpperCorner", Corner(env.MaxX, env.MaxY))));
				})))));
		}

		static Answer GetFeature(NameValueCollection q)
		{
			// COUNT, STARTINDEX, FILTER, RESOURCEID, PROPERTYNAME and SORTBY are ignored in this
			// stub: every feature of the asked types that meets BBOX comes back in file order with
			// all its fields, where a WFS 2.0 server would page, filter, pick properties and sort.
			var names = (q["TYPENAMES"] ?? q["TYPENAME"] ?? throw new WfsError("MissingParameterValue", "typeNames", "TYPENAMES is missing")).Split(',');
			var asked = names.Select(n => types.FirstOrDefault(t => t.Name.Equals(n, StringComparison.OrdinalIgnoreCase))
				?? throw new WfsError("InvalidParameterValue", "typeNames", "Feature type '" + n + "' is not offered")).Distinct().ToList();
			var srsName = q["SRSNAME"] ?? Urn(DataCode);
			var (code, swap) = Crs(srsName, "srsName");
			Geometry area = null;
			int areaCode = 0;
			if (!string.IsNullOrEmpty(q["BBOX"]))
			{
				var p = q["BBOX"].Split(',');
				var v = p.Take(4).Select(s => double.TryParse(s, NumberStyles.Float, inv, out var d) ? d : double.NaN).ToArray();
				if (p.Length < 4 || v.Any(double.IsNaN)) throw new WfsError("InvalidParameterValue", "bbox", "BBOX must be minx,miny,maxx,maxy[,crs]");
				var (bcode, bswap) = p.Length > 4 ? Crs(p[4], "bbox") : (code, swap);
				areaCode = bcode;
				area = GeometryFactory.Default.ToGeometry(bswap ? new Envelope(v[1], v[3], v[0], v[2]) : new Envelope(v[0], v[2], v[1], v[3]));
			}
			var members = asked.SelectMany(t => t.Features.Select((f, i) => (t, f, id: t.Local + "." + (i + 1))))
				.Where(m => area == null || To(m.f.geom, areaCode).Intersects(area))
				.Select(m => new XElement(wfs + "member", new XElement(demo + m.t.Local, new XAttribute(gml + "id", m.id),
					m.t.Fields.Select((field, i) => new XElement(demo + field, m.f.values[i])),
					new XElement(demo + "geometry", Gml(To(m.f.geom, code), srsName, swap, code == DataCode ? "0.########" : "0.###", m.id + ".geom")))))
				.ToList();
			// With no paging, numberMatched always equals numberReturned here, unlike a WFS 2.0
			// server, where a COUNT limit can make them differ.
			return MapServers.Answer.Xml(new XDocument(new XElement(wfs + "FeatureCollection", new XAttribute(XNamespace.Xmlns + "wfs", wfs),
				new XAttribute(XNamespace.Xmlns + "gml", gml), new XAttribute(XNamespace.Xmlns + "demo", demo),
				new XAttribute("numberMatched", members.Count), new XAttribute("numberReturned", members.Count),
				new XAttribute("timeStamp", DateTime.UtcNow.ToString("s") + "Z"), members)));
		}

		/// <summary>The EPSG code of an offered CRS name, and whether its axis order puts north first.</summary>
		static (int code, bool swap) Crs(string name, string locator)
		{
			var m = Regex.Match(name, @"(\d+)$");
			if (!m.Success || !codes.Contains(int.Parse(m.Value)))
				throw new WfsError("InvalidParameterValue", locator, "CRS '" + name + "' is not offered");
			return (int.Parse(m.Value), name.StartsWith("urn:") || name.StartsWith("http://www.opengis.net/def/crs/"));
		}

		/// <summary>The geometry reprojected from the data's CRS to EPSG:code.</summary>
		static Geometry To(Geometry g, int code)
		{
			if (code == DataCode) return g;
			Coordinate[] P(Coordinate[] cs)
			{
				var xy = cs.SelectMany(c => new[] { c.X, c.Y }).ToArray();
				Reproject.ReprojectPoints(xy, null, ProjectionInfo.FromEpsgCode(DataCode), ProjectionInfo.FromEpsgCode(code), 0, cs.Length);
				return cs.Select((c, i) => new Coordinate(xy[2 * i], xy[2 * i + 1])).ToArray();
			}
			var f = g.Factory;
			switch (g)
			{
				case Point p: return f.CreatePoint(P(p.Coordinates)[0]);
				case LineString l: return f.CreateLineString(P(l.Coordinates));
				default:
					var pg = (Polygon)g;
					return f.CreatePolygon(f.CreateLinearRing(P(pg.ExteriorRing.Coordinates)), pg.InteriorRings.Select(r => f.CreateLinearRing(P(r.Coordinates))).ToArray());
			}
		}

		static XElement Gml(Geometry g, string srsName, bool swap, string format, string id)
		{
			string Pos(Coordinate[] cs) => string.Join(" ", cs.Select(c => swap
				? c.Y.ToString(format, inv) + " " + c.X.ToString(format, inv) : c.X.ToString(format, inv) + " " + c.Y.ToString(format, inv)));
			XElement Ring(string name, Geometry r) => new XElement(gml + name, new XElement(gml + "LinearRing", new XElement(gml + "posList", Pos(r.Coordinates))));
			var head = new object[] { new XAttribute(gml + "id", id), new XAttribute("srsName", srsName) };
			switch (g)
			{
				case Point p: return new XElement(gml + "Point", head, new XElement(gml + "pos", Pos(p.Coordinates)));
				case LineString l: return new XElement(gml + "LineString", head, new XElement(gml + "posList", Pos(l.Coordinates)));
				default:
					var pg = (Polygon)g;
					return new XElement(gml + "Polygon", head, Ring("exterior", pg.ExteriorRing), pg.InteriorRings.Select(r => Ring("interior", r)));
			}
		}

		sealed class WfsError : Exception
		{
			public readonly string Code, Locator;
			public WfsError(string code, string locator, string message) : base(message) { Code = code; Locator = locator; }
		}
	}
}
