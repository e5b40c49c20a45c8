// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: the boundary stream of a field.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.EIC.Models.RCD.Spatial;

namespace RallaRia.EIC.Models.RCD
{
    public interface IFieldImportExportStream : IRcdStream
    {
        IBoundary Boundary { get; set; }

        /// <summary>Writes the boundary to the card.</summary>
        void Export();
    }
}
