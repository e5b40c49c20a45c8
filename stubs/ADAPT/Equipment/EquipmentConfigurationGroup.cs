// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Equipment
{
    using System.Collections.Generic;
    using AgGateway.ADAPT.ApplicationDataModel.Common;
    using AgGateway.ADAPT.ApplicationDataModel.CommonTypes;

    /// <summary>
    /// The equipment configurations used together.
    /// </summary>
    public class EquipmentConfigurationGroup
    {
        public CompoundIdentifier Id { get; set; } = CompoundIdentifierFactory.Instance.Create();

        public List<EquipmentConfiguration> EquipmentConfigurations { get; set; } = new List<EquipmentConfiguration>();
    }
}
