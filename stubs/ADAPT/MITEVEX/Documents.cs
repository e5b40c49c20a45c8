// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.MITEVEX
{
    using System.Collections.Generic;
    using AgGateway.ADAPT.ApplicationDataModel.Documents;
    using AgGateway.ADAPT.ApplicationDataModel.LoggedData;

    /// <summary>
    /// The documents of a data set, one list per kind.
    /// </summary>
    public class Documents
    {
        public IEnumerable<LoggedData> LoggedData { get; set; } = new List<LoggedData>();

        public IEnumerable<WorkItemOperation> WorkItemOperations { get; set; } = new List<WorkItemOperation>();

        public IEnumerable<WorkItem> WorkItems { get; set; } = new List<WorkItem>();

        public IEnumerable<WorkOrder> WorkOrders { get; set; } = new List<WorkOrder>();

        public IEnumerable<WorkRecord> WorkRecords { get; set; } = new List<WorkRecord>();
    }
}
