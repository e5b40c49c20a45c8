// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Representations
{
    using AgGateway.ADAPT.ApplicationDataModel.Common;

    /// <summary>
    /// A number with its unit.
    /// </summary>
    public class NumericValue
    {
        public NumericValue(UnitOfMeasure unitOfMeasure, double value)
        {
            UnitOfMeasure = unitOfMeasure;
            Value = value;
        }

        public UnitOfMeasure UnitOfMeasure { get; set; }

        public double Value { get; set; }
    }
}
