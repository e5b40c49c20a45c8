// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Prescriptions
{
    using AgGateway.ADAPT.ApplicationDataModel.Common;
    using AgGateway.ADAPT.ApplicationDataModel.CommonTypes;
    using AgGateway.ADAPT.ApplicationDataModel.Representations;

    /// <summary>
    /// The product, representation and unit of one rate column.
    /// </summary>
    public class RxProductLookup
    {
        public CompoundIdentifier Id { get; set; } = CompoundIdentifierFactory.Instance.Create();

        public int? ProductId { get; set; }

        public NumericRepresentation Representation { get; set; }

        public UnitOfMeasure UnitOfMeasure { get; set; }
    }
}
