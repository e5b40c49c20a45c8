// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.LoggedData
{
    using System;
    using System.Collections.Generic;
    using AgGateway.ADAPT.ApplicationDataModel.Common;
    using AgGateway.ADAPT.ApplicationDataModel.CommonTypes;
    using AgGateway.ADAPT.ApplicationDataModel.Equipment;

    /// <summary>
    /// One operation within logged data; its records and device uses are read through delegates.
    /// </summary>
    public class OperationData
    {
        public CompoundIdentifier Id { get; set; } = CompoundIdentifierFactory.Instance.Create();

        public List<int> EquipmentConfigurationIds { get; set; } = new List<int>();

        public Func<int, IEnumerable<DeviceElementUse>> GetDeviceElementUses { get; set; }

        public Func<IEnumerable<SpatialRecord>> GetSpatialRecords { get; set; }

        public int MaxDepth { get; set; }

        public OperationTypeEnum OperationType { get; set; }

        public int? ProductId { get; set; }

        public int SpatialRecordCount { get; set; }
    }
}
