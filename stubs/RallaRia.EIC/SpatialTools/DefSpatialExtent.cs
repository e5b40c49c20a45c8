// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: the extent of a raster layer.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.EIC.SpatialTools
{
    public class DefSpatialExtent
    {
        public BaseNumber North { get; set; }

        public BaseNumber South { get; set; }

        public BaseNumber East { get; set; }

        public BaseNumber West { get; set; }
    }
}
