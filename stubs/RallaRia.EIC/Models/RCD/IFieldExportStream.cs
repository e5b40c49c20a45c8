// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: the prescription and variety layer stream of a field.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.EIC.Models.RCD.Spatial;
using System.Collections.Generic;

namespace RallaRia.EIC.Models.RCD
{
    public interface IFieldExportStream
    {
        /// <summary>True when the stream holds a layer to write.</summary>
        bool IsValid { get; }

        List<IPrescriptionLayer> PrescriptionLayers { get; }

        IVarietyLocatorLayer VarietyLocatorLayer { get; set; }

        /// <summary>Writes the layers not yet written to the card.</summary>
        void Export();
    }
}
