/*
 * Defines the job tree: a Job holds notes, NonLogTime entries, field definitions and one JobTask,
 * and a task names the Machine, the Implements, the Operator and the Operations it uses. Machine
 * and Implement extend Equipment, and each of them also points to a model that carries its own
 * definition and type.
 */
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    /// <summary>
    /// Inside this namespace, the name Task resolves to this class rather than to
    /// System.Threading.Tasks.Task; in code that imports both namespaces, the name Task is
    /// ambiguous.
    /// </summary>
    public class Task : UniqueEntity
    {
        public Machine Machine { get; set; }

        public List<Implement> Implements { get; set; }

        public Operator Operator { get; set; }

        public List<Operation> Operations { get; set; }

        public string Comment { get; set; }
    }

    public class Equipment : UniqueEntity
    {
        public string SerialNumber { get; set; }

        public string ISOName { get; set; }
    }

    public class Machine : Equipment
    {
        /// <summary>
        /// Machine holds a MachineDefinition and a MachineType directly and again through
        /// MachineModel; nothing here keeps the two copies in agreement.
        /// </summary>
        public MachineDefinition MachineDefinition { get; set; }

        public MachineType MachineType { get; set; }

        public MachineModel MachineModel { get; set; }
    }

    public class Implement : Equipment
    {
        public ImplementType ImplementType { get; set; }

        public ImplementModel ImplementModel { get; set; }

        /// <summary>
        /// Like Machine, Implement holds its definition and type both directly and through
        /// ImplementModel, and the two copies are independent.
        /// </summary>
        public ImplementDefinition ImplementDefinition { get; set; }

        public string StructureLabel { get; set; }
    }

    public class ImplementModel : UniqueEntity
    {
        public ImplementDefinition ImplementDefinition { get; set; }

        public ImplementType ImplementType { get; set; }

        public int ModelId { get; set; }
    }

    public class Operator : UniqueEntity
    {
        public string License { get; set; }
    }

    /// <summary>
    /// A Task that also refers to another Task through RelatedTask, which may be left null.
    /// </summary>
    public class JobTask : Task
    {
        public Task RelatedTask { get; set; }
    }

    public class JobNote : UniqueEntity
    {
        public Operator Operator { get; set; }

        /// <summary>
        /// Non-nullable, so a note time that was never set reads as DateTime.MinValue.
        /// </summary>
        public DateTime TimeStamp { get; set; }

        public string Content { get; set; }
    }

    public class Job : UniqueEntity
    {
        public List<JobNote> JobNotes { get; set; }

        public List<NonLogTime> NonLogTimes { get; set; }

        public JobTask JobTask { get; set; }

        public List<FieldDefinition> FieldDefinitions { get; set; }

        /// <summary>
        /// Nullable, so a job without a planned date keeps null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? PlannedDate { get; set; }

        public JobStatus JobStatus { get; set; }

        public int Sequence { get; set; }
    }
}
