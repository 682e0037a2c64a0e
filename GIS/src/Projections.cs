using System.Collections.Generic;
using DotSpatial.Projections;

namespace GIS
{
    // The named projections that the CRS pickers list, in the order of Projections.cfg.
    public class Projections : List<KeyValuePair<string, ProjectionInfo>>
    {
    }
}
