// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Representations
{
    using AgGateway.ADAPT.ApplicationDataModel.Common;

    /// <summary>
    /// A representation of numbers.
    /// </summary>
    public class NumericRepresentation : Representation
    {
        public int DecimalDigits { get; set; }

        public UnitOfMeasureDimensionEnum? Dimension { get; set; }
    }
}
