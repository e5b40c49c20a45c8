// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a defined-type spatial value.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.EIC.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.EIC.ModelsImpl
{
    public class SpatialValueDefinedType : ISpatialValueDefinedType
    {
        public DefinedTypeValue Value { get; set; }
    }
}
