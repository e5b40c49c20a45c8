namespace Brimeto.Ag.FarmModel.TaskData
{
    /// <summary>
    /// The members that each kind of task file (planned or logged) supplies.
    /// </summary>
    internal abstract partial class TaskDataBaseFile
    {
        /// <summary>
        /// Gets the file type value shown in the file's "Type" property.
        /// </summary>
        protected abstract string GetFileType();

        /// <summary>
        /// Reads the task into the summary.
        /// </summary>
        /// <param name="summary">The summary that receives the task's data.</param>
        /// <returns>True when something was read.</returns>
        public abstract bool Read(Summary summary);
    }
}
