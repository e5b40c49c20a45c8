/*
 * Converts a list of framework setup field definitions into card-model field definitions for
 * export. Each entry's field and prescription layer are handed to injected mappers. Planned and
 * processed areas go through VariableNumberConverter. The job status is matched by its text. A
 * null list yields an empty list, so the public Map never returns null.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Converters;
using FieldDefinition = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.FieldDefinition;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class FieldDefinitionMapper : IFieldDefinitionMapper
    {
        private readonly IFieldMapper _fieldMapper;
        private readonly IPrescriptionLayerMapper _prescriptionLayerMapper;
        private readonly IOperationMapper _operationMapper;

        /// <summary>
        /// The parameterless constructor wires in the default concrete mappers, and the second
        /// constructor accepts any implementations of the three interfaces.
        /// </summary>
        public FieldDefinitionMapper()
            : this(
                new FieldMapper(),
                new PrescriptionLayerMapper(),
                new OperationMapper())
        {
        }

        public FieldDefinitionMapper(
            IFieldMapper fieldMapper,
            IPrescriptionLayerMapper prescriptionLayerMapper,
            IOperationMapper operationMapper)
        {
            _fieldMapper = fieldMapper;
            _prescriptionLayerMapper = prescriptionLayerMapper;
            _operationMapper = operationMapper;
        }

        /// <summary>
        /// Select(Map) binds to the private single-item overload, so the output has the same order
        /// and count as the input.
        /// </summary>
        public List<FieldDefinition> Map(List<RallaRia.CommonDataFramework.ObjectModel.Setup.FieldDefinition> fieldDefinitions)
        {
            if (fieldDefinitions == null)
            {
                return new List<FieldDefinition>();
            }
            return fieldDefinitions.Select(Map).ToList();
        }

        /// <summary>
        /// Builds one new card definition per entry. The entry must be non-null because its members
        /// are read without a check. Notes and Sequence are copied unchanged.
        /// </summary>
        private FieldDefinition Map(RallaRia.CommonDataFramework.ObjectModel.Setup.FieldDefinition fieldDefinition)
        {
            return new FieldDefinition
            {
                Field = _fieldMapper.Map(fieldDefinition.Field),
                JobPrescriptionLayer = MapJobPrescriptionLayer(fieldDefinition.JobPrescriptionLayer),
                Status = MapJobStatus(fieldDefinition.Status),
                PlannedFieldArea = VariableNumberConverter.Convert(fieldDefinition.PlannedFieldArea),
                ProcessedFieldArea = VariableNumberConverter.Convert(fieldDefinition.ProcessedFieldArea),
                Notes = fieldDefinition.Notes,
                Sequence = fieldDefinition.Sequence
            };
        }

        /// <summary>
        /// A missing layer maps to null instead of an empty object, so the card definition then has
        /// no JobPrescriptionLayer. Otherwise the operation and the prescription layer each go to
        /// their injected mapper.
        /// </summary>
        private JobPrescriptionLayer MapJobPrescriptionLayer(RallaRia.CommonDataFramework.ObjectModel.Setup.JobPrescriptionLayer jobPrescriptionLayer)
        {
            if (jobPrescriptionLayer == null)
            {
                return null;
            }

            return new JobPrescriptionLayer()
            {
                Operation = _operationMapper.Map(jobPrescriptionLayer.Operation),
                PrescriptionLayer = _prescriptionLayerMapper.Map(jobPrescriptionLayer.PrescriptionLayer)
            };
        }

        private JobStatus MapJobStatus(ObjectModel.Setup.JobStatus status)
        {
            JobStatus jobStatus;
            // The status is converted through its string form, so only a name that exists in the
            // card enum carries over, and the match is case-sensitive. When the text matches
            // nothing, TryParse's boolean result is ignored and jobStatus keeps
            // default(JobStatus), the enum's zero value. For example, a source status whose name
            // has no card counterpart exports as that zero value.
            System.Enum.TryParse(status.ToString(), out jobStatus);
            return jobStatus;
        }
    }
}
