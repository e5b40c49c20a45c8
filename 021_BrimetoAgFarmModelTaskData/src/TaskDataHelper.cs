using Brimeto.Ag.FarmModel.TaskData;
namespace Brimeto.Ag.FarmModel.TaskData
{
    /// <summary>
    /// TaskDataHelper class
    /// </summary>
    internal static class TaskDataHelper
    {
        /// <summary>
        /// the Task Data ISO Repository
        /// </summary>
        internal static IsoRepository IsoRepository;

        /// <summary>
        /// the current repository major version
        /// </summary>
        internal static IsoVersionMajorType RepositoryVersion;

        /// <summary>
        /// the reader settings
        /// </summary>
        internal static TaskDataReaderSettings ReaderSettings;

        /// <summary>
        /// the writer settings
        /// </summary>
        internal static ITaskDataWriterSettings WriterSettings;
    }
}
