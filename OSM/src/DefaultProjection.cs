/*
 * Gives the default projection, WGS 84 geographic coordinates (EPSG 4326), built anew on each
 * read.
 */
using DotSpatial.Projections;

namespace OSM
{
	public class DefaultProjection
	{
		public static ProjectionInfo Projection{
			get
			{
				return ProjectionInfo.FromEpsgCode(4326);
			}
		}
	}
}
