// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Products
{
    using AgGateway.ADAPT.ApplicationDataModel.Common;
    using AgGateway.ADAPT.ApplicationDataModel.CommonTypes;
    using AgGateway.ADAPT.ApplicationDataModel.Representations;

    /// <summary>
    /// A crop.
    /// </summary>
    public class Crop
    {
        public CompoundIdentifier Id { get; set; } = CompoundIdentifierFactory.Instance.Create();

        public string Name { get; set; }

        public NumericRepresentationValue ReferenceWeight { get; set; }

        public NumericRepresentationValue StandardPayableMoisture { get; set; }
    }
}
