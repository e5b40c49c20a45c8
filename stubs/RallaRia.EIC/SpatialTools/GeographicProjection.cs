// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a geographic (longitude/latitude) projection.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

namespace RallaRia.EIC.SpatialTools
{
    public class GeographicProjection
    {
    }
}
