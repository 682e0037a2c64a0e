using DotSpatial.Projections;

namespace ZW_CRS
{
    // The active coordinate system of this session; null until a command sets it.
    public static class ActiveCRS
    {
        public static ProjectionInfo CRS { get; set; }
    }
}
