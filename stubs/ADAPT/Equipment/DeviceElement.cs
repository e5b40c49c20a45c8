// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Equipment
{
    using System.Collections.Generic;
    using AgGateway.ADAPT.ApplicationDataModel.Common;
    using AgGateway.ADAPT.ApplicationDataModel.CommonTypes;
    using AgGateway.ADAPT.ApplicationDataModel.Representations;

    /// <summary>
    /// A machine, implement, section or sensor.
    /// </summary>
    public class DeviceElement
    {
        public CompoundIdentifier Id { get; set; } = CompoundIdentifierFactory.Instance.Create();

        public List<ContextItem> ContextItems { get; set; } = new List<ContextItem>();

        public string Description { get; set; }

        public EnumeratedValue DeviceClassification { get; set; }

        public DeviceElementTypeEnum DeviceElementType { get; set; }

        public int DeviceModelId { get; set; }

        public int? ManufacturerId { get; set; }

        public string SerialNumber { get; set; }
    }
}
