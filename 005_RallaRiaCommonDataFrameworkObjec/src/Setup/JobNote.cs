using System;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A note written on a job.
    /// </summary>
    public class JobNote : UniqueEntity
    {
        public string Content { get; set; }

        public DateTime TimeStamp { get; set; }

        public Operator Operator { get; set; }
    }
}
