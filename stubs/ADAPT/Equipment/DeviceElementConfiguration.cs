// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Equipment
{
    using System.Collections.Generic;
    using AgGateway.ADAPT.ApplicationDataModel.Common;
    using AgGateway.ADAPT.ApplicationDataModel.CommonTypes;
    using AgGateway.ADAPT.ApplicationDataModel.Representations;

    /// <summary>
    /// The configuration of one device element.
    /// </summary>
    public abstract class DeviceElementConfiguration : DeviceConfiguration
    {
        public CompoundIdentifier Id { get; set; } = CompoundIdentifierFactory.Instance.Create();

        public string Description { get; set; }

        public int DeviceElementId { get; set; }

        public List<NumericRepresentationValue> Offsets { get; set; } = new List<NumericRepresentationValue>();

        public List<TimeScope> TimeScopes { get; set; } = new List<TimeScope>();
    }
}
