/*
 * Ties one Field to a job with planned and processed areas, a status, free-text notes, a sequence
 * number and a prescription layer.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class FieldDefinition
    {
        public VariableNumberRepresentation PlannedFieldArea { get; set; }
        public VariableNumberRepresentation ProcessedFieldArea { get; set; }
        public Field Field { get; set; }
        public JobStatus Status { get; set; }
        public string Notes { get; set; }
        /// <summary>
        /// Sequence is a plain int, so a sequence that was never set reads as 0.
        /// </summary>
        public int Sequence { get; set; }
        public JobPrescriptionLayer JobPrescriptionLayer { get; set; }
    }
}
