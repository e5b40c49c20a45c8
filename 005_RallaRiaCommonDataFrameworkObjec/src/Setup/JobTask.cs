namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// The task of a job.
    /// </summary>
    public class JobTask : Task
    {
        public Task RelatedTask { get; set; }
    }
}
