// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.Representation.UnitSystem.ExtensionMethods
{
    using AgGateway.ADAPT.ApplicationDataModel.Representations;
    using AgGateway.ADAPT.Representation.UnitSystem;

    /// <summary>
    /// Unit conversion of numeric representation values.
    /// </summary>
    public static class NumericRepresentationValueExtensions
    {
        /// <summary>
        /// Converts the value in place to the target unit.
        /// </summary>
        public static void SetTarget(this NumericRepresentationValue representationValue, UnitOfMeasure target)
        {
            representationValue.Value.Value = representationValue.Value.ConvertToUnit(target);
            representationValue.Value.UnitOfMeasure = UnitSystemManager.GetUnitOfMeasure(target.DomainId);
        }
    }
}
