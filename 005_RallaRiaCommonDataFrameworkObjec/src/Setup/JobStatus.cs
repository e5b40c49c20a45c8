namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// The state of a job.
    /// </summary>
    public enum JobStatus
    {
        Unknown,
        Created,
        NotStarted,
        Started,
        InProgress,
        Paused,
        Stopped,
        Finished,
        WontDo,
        Destroyed
    }
}
