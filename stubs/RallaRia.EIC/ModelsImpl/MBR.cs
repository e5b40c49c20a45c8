// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a minimum bounding rectangle.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.EIC.Models.RCD.Spatial;

namespace RallaRia.EIC.ModelsImpl
{
    public class MBR : IMBR
    {
        public string XUnitOfMeasure { get; set; }

        public string YUnitOfMeasure { get; set; }

        public double North { get; set; }

        public double South { get; set; }

        public double East { get; set; }

        public double West { get; set; }
    }
}
