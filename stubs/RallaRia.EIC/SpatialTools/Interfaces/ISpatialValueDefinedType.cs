// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a defined-type spatial value.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.EIC.SpatialTools.Interfaces
{
    public interface ISpatialValueDefinedType : ISpatialValue
    {
        DefinedTypeValue Value { get; }
    }
}
