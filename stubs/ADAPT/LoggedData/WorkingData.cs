// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.LoggedData
{
    using AgGateway.ADAPT.ApplicationDataModel.Common;
    using AgGateway.ADAPT.ApplicationDataModel.CommonTypes;
    using AgGateway.ADAPT.ApplicationDataModel.Representations;

    /// <summary>
    /// A logged variable of a device element use.
    /// </summary>
    public abstract class WorkingData
    {
        public CompoundIdentifier Id { get; set; } = CompoundIdentifierFactory.Instance.Create();

        public NumericRepresentationValue AppliedLatency { get; set; }

        public int DeviceElementUseId { get; set; }

        public NumericRepresentationValue ReportedLatency { get; set; }

        public Representation Representation { get; set; }
    }
}
