// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a coordinate of a shape point.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.EIC.SpatialTools
{
    /// <summary>
    /// A coordinate in the unit of its layer.
    /// </summary>
    public class SpatialNumber : BaseNumber
    {
        public SpatialNumber(double value, UnitOfMeasure unitOfMeasure) : base(value, unitOfMeasure)
        {
        }

        /// <summary>
        /// The value converted into the given unit.
        /// </summary>
        public double GetValue(UnitOfMeasure unitOfMeasure)
        {
            return SourceUnitOfMeasure == null ? SourceValue : SourceUnitOfMeasure.ConvertTo(unitOfMeasure, SourceValue);
        }
    }
}
