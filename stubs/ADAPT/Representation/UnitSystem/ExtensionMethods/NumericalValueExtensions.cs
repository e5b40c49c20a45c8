// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.Representation.UnitSystem.ExtensionMethods
{
    using System;
    using AgGateway.ADAPT.ApplicationDataModel.Representations;
    using AgGateway.ADAPT.Representation.UnitSystem;

    /// <summary>
    /// Unit conversion of numeric values.
    /// </summary>
    public static class NumericalValueExtensions
    {
        /// <summary>
        /// The value expressed in the target unit. Throws when the value's unit is not known or has another dimension.
        /// </summary>
        public static double ConvertToUnit(this NumericValue value, UnitOfMeasure target)
        {
            var source = value.UnitOfMeasure.ToInternalUom();
            if (source == null)
            {
                throw new InvalidOperationException(string.Format("Unknown unit of measure {0}.", value.UnitOfMeasure == null ? null : value.UnitOfMeasure.Code));
            }
            return source.Convert(value.Value, target);
        }
    }
}
