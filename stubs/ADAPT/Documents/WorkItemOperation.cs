// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Documents
{
    using System.Collections.Generic;
    using AgGateway.ADAPT.ApplicationDataModel.Common;
    using AgGateway.ADAPT.ApplicationDataModel.CommonTypes;

    /// <summary>
    /// One operation of a work item, with the equipment and prescription it uses.
    /// </summary>
    public class WorkItemOperation
    {
        public CompoundIdentifier Id { get; set; } = CompoundIdentifierFactory.Instance.Create();

        public string Description { get; set; }

        public List<int> EquipmentConfigurationIds { get; set; } = new List<int>();

        public OperationTypeEnum OperationType { get; set; }

        public int? PrescriptionId { get; set; }
    }
}
