// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Equipment
{
    using AgGateway.ADAPT.ApplicationDataModel.Common;
    using AgGateway.ADAPT.ApplicationDataModel.CommonTypes;

    /// <summary>
    /// Two connectors joined into one piece of equipment.
    /// </summary>
    public class EquipmentConfiguration
    {
        public CompoundIdentifier Id { get; set; } = CompoundIdentifierFactory.Instance.Create();

        public int Connector1Id { get; set; }

        public int? Connector2Id { get; set; }
    }
}
