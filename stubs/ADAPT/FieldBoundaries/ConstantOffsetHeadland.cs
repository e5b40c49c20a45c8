// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries
{
    using AgGateway.ADAPT.ApplicationDataModel.Representations;

    /// <summary>
    /// A headland at a constant distance from the boundary.
    /// </summary>
    public class ConstantOffsetHeadland : Headland
    {
        public NumericRepresentationValue Value { get; set; }
    }
}
