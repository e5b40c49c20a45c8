// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Documents
{
    /// <summary>
    /// The state of planned work. Complete is another spelling the callers use for Completed.
    /// </summary>
    public enum WorkStatusEnum
    {
        Unknown,
        NotStarted,
        Planned,
        Scheduled,
        InProgress,
        Paused,
        Completed,
        Cancelled,
        Void,
        Complete = Completed
    }
}
