/*
 * Describes one field within a job: which field it is, which prescription and operation apply, its
 * planned and processed areas, its order and its status.
 */
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A field as planned in a job.
    /// </summary>
    public class FieldDefinition
    {
        public Field Field { get; set; }

        public JobPrescriptionLayer JobPrescriptionLayer { get; set; }

        public string Notes { get; set; }

        public VariableNumber PlannedFieldArea { get; set; }

        public VariableNumber ProcessedFieldArea { get; set; }

        /// <summary>
        /// A plain int with no range or uniqueness check here.
        /// </summary>
        public int Sequence { get; set; }

        public JobStatus Status { get; set; }
    }
}
