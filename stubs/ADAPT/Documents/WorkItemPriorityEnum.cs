// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Documents
{
    /// <summary>
    /// The priority of a work item.
    /// </summary>
    public enum WorkItemPriorityEnum
    {
        Normal
    }
}
