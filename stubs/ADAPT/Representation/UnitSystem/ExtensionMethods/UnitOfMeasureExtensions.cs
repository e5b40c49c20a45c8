// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.Representation.UnitSystem.ExtensionMethods
{
    using AgGateway.ADAPT.Representation.UnitSystem;

    /// <summary>
    /// Turns data-model units into the unit system's units.
    /// </summary>
    public static class UnitOfMeasureExtensions
    {
        /// <summary>
        /// The unit system's unit with the same code, or null when the code is not known.
        /// </summary>
        public static UnitOfMeasure ToInternalUom(this AgGateway.ADAPT.ApplicationDataModel.Common.UnitOfMeasure unitOfMeasure)
        {
            UnitOfMeasure unit;
            if (unitOfMeasure == null || unitOfMeasure.Code == null || !InternalUnitSystemManager.Instance.UnitOfMeasures.TryGetValue(unitOfMeasure.Code, out unit))
            {
                return null;
            }
            return unit;
        }
    }
}
