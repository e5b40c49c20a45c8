// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Documents
{
    using System.Collections.Generic;

    /// <summary>
    /// A planned job.
    /// </summary>
    public class WorkOrder : Document
    {
        public List<StatusUpdate> StatusUpdates { get; set; } = new List<StatusUpdate>();

        public List<int> WorkItemIds { get; set; } = new List<int>();
    }
}
