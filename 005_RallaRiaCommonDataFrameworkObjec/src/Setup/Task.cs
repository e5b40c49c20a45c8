using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A task: who does it with which machine and implements.
    /// </summary>
    public class Task : UniqueEntity
    {
        public List<Implement> Implements { get; set; }

        public Machine Machine { get; set; }

        public Operator Operator { get; set; }

        public string Comment { get; set; }

        public List<Operation> Operations { get; set; }
    }
}
