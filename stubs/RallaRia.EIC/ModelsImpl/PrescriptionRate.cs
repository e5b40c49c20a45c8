// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: one rate of a prescription.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.EIC.Models.RCD.Spatial;

namespace RallaRia.EIC.ModelsImpl
{
    public class PrescriptionRate : IPrescriptionRate
    {
        public double Rate { get; set; }
    }
}
