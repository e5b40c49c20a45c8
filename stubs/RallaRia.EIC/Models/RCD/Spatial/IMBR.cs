// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a minimum bounding rectangle.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

namespace RallaRia.EIC.Models.RCD.Spatial
{
    public interface IMBR
    {
        string XUnitOfMeasure { get; set; }

        string YUnitOfMeasure { get; set; }

        double North { get; set; }

        double South { get; set; }

        double East { get; set; }

        double West { get; set; }
    }
}
