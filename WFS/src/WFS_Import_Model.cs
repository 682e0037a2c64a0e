/*
 * Holds the import dialog's state: the capabilities response and an optional fixed projection.
 * Also provides a temporary download path and helpers that swap or reproject an area's corners.
 */
using System;
using System.IO;
using System.Reflection;
using DotSpatial.Projections;
using NetTopologySuite.Geometries;

namespace WFS
{
		public class WFS_Import_Model
		{
				public WFS_Capabilities_Response Response;
				ProjectionInfo _fixedProjection;
				public ProjectionInfo CRC
				{
						get
						{
								// A fixed projection takes precedence; otherwise the server
								// default is used, which needs Response to be set.
								if (_fixedProjection != null) { return _fixedProjection; }
								return Response.DefaultCRS;
						}
						set => _fixedProjection = value;
				}

				public System.Collections.Generic.List<ProjectionInfo> Projections
				{
						get
						{
								// With a fixed projection the list holds just that one. Otherwise
								// each advertised code is converted in order, default first, and
								// codes that fail to convert are silently dropped.
								if (_fixedProjection != null) { return new System.Collections.Generic.List<ProjectionInfo>{ _fixedProjection }; }
								var crc_list_string = Response.CRSs;
								if (crc_list_string == null) return null;
								if (crc_list_string.Count == 0) return null;
								var result = new System.Collections.Generic.List<ProjectionInfo>();

								crc_list_string.ForEach(key =>
								{
										try
										{
												result.Add(GML.OGC.CRS.ByGMLCode(key).Projection);
										}
										catch (Exception)
										{
										}
								});

								return result;
						}
				}

				public string RandomPath
				{
						get 
						{
							  var dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
								var randomFileName = Path.GetRandomFileName();
								// A new name on each access, shaped like "<assembly
								// folder>\xxxxxxxx.xxx.xml", because GetRandomFileName already
								// includes a dot.
								return dir + @"\" + randomFileName + ".xml";
						}
				}

				public static WFS_Area Reverse(WFS_Area area)
				{

						// Performs the same corner swap as WFS_Area.Inverted.
						return new WFS_Area(new Point(area.Min.Y, area.Min.X), new Point(area.Max.Y, area.Max.X), area.Crc);
				}
				internal static WFS_Area Transform(WFS_Area area, ProjectionInfo targetCrc)
				{
						// Returns null when either projection is missing. Only the two corners are
						// converted, so the result joins the converted corners rather than
						// bounding the whole reprojected rectangle.
						if (targetCrc == null) { return null; }
						if (area.Crc == null) { return null; }
						Point min = GIS.CRC.PointConverter.Convert(area.Min, area.Crc, targetCrc);
						Point max = GIS.CRC.PointConverter.Convert(area.Max, area.Crc, targetCrc);
						return new WFS_Area(min, max, targetCrc);
				}

				internal static WFS_Area Transform(Library.BBox r, ProjectionInfo sourceCrc, ProjectionInfo targetCrc)
				{
					if (targetCrc == null)
					{
						return null;
					}
					// The box's corners are converted from sourceCrc. Only targetCrc is checked
					// for null here.
					var p1 = new Point(r.Min.X, r.Min.Y, 0);
					var p2 = new Point(r.Max.X, r.Max.Y, 0);
					// 現在の投影座標をクライアントが指定している投影座標に変換する
					var pMin = GIS.CRC.PointConverter.Convert(p1, sourceCrc, targetCrc);
					var pMax = GIS.CRC.PointConverter.Convert(p2, sourceCrc, targetCrc);

					return new WFS_Area(pMin, pMax, targetCrc);
				}
		}
}
