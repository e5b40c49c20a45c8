// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Equipment
{
    using System;
    using System.Collections.Generic;
    using AgGateway.ADAPT.ApplicationDataModel.Common;
    using AgGateway.ADAPT.ApplicationDataModel.CommonTypes;
    using AgGateway.ADAPT.ApplicationDataModel.LoggedData;

    /// <summary>
    /// How a device element configuration takes part in an operation, with its logged data.
    /// </summary>
    public class DeviceElementUse
    {
        public CompoundIdentifier Id { get; set; } = CompoundIdentifierFactory.Instance.Create();

        public int Depth { get; set; }

        public int DeviceConfigurationId { get; set; }

        public Func<IEnumerable<WorkingData>> GetWorkingDatas { get; set; }

        public int OperationDataId { get; set; }

        public int Order { get; set; }
    }
}
