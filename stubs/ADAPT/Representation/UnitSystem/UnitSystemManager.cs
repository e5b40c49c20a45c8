// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.Representation.UnitSystem
{
    using AgGateway.ADAPT.ApplicationDataModel.Common;

    /// <summary>
    /// Gives the data-model form of the unit system's units.
    /// </summary>
    public static class UnitSystemManager
    {
        /// <summary>
        /// The data-model unit for the code, or null when the unit system does not know the code.
        /// </summary>
        public static AgGateway.ADAPT.ApplicationDataModel.Common.UnitOfMeasure GetUnitOfMeasure(string code)
        {
            UnitOfMeasure unit;
            if (code == null || !InternalUnitSystemManager.Instance.UnitOfMeasures.TryGetValue(code, out unit))
            {
                return null;
            }
            return new AgGateway.ADAPT.ApplicationDataModel.Common.UnitOfMeasure
            {
                Code = unit.DomainId,
                Dimension = unit.Dimension,
                Scale = unit.Scale
            };
        }
    }
}
