// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Documents
{
    using System.Collections.Generic;
    using AgGateway.ADAPT.ApplicationDataModel.Common;
    using AgGateway.ADAPT.ApplicationDataModel.CommonTypes;

    /// <summary>
    /// One piece of planned work on a field.
    /// </summary>
    public class WorkItem
    {
        public CompoundIdentifier Id { get; set; } = CompoundIdentifierFactory.Instance.Create();

        public int? FarmId { get; set; }

        public int? FieldId { get; set; }

        public int? GrowerId { get; set; }

        public List<int> PeopleRoleIds { get; set; } = new List<int>();

        public List<StatusUpdate> StatusUpdates { get; set; } = new List<StatusUpdate>();

        public List<int> WorkItemOperationIds { get; set; } = new List<int>();

        public WorkItemPriorityEnum WorkItemPriority { get; set; }

        public List<int> WorkOrderIds { get; set; } = new List<int>();
    }
}
