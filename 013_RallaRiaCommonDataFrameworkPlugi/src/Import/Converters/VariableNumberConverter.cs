/*
 * Creates card-model variable numbers either from an existing variable number representation or
 * from a nullable value, a representation and a unit of measure.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Converters
{
    public static class VariableNumberConverter
    {
        public static VariableNumber Convert(VariableNumberRepresentation variableNumberRepresentation)
        {
            if (variableNumberRepresentation == null)
            {
                return null;
            }

            return new VariableNumber(variableNumberRepresentation.Representation, variableNumberRepresentation.SourceUnit, variableNumberRepresentation.Value);
        }

        public static VariableNumber Convert(double? value, RallaRia.Representation.RepresentationSystem.Representation representation, string uom)
        {
            var variableRepresentation = representation as VariableRepresentation;
            // Returns null when the value is missing, the representation is not a
            // VariableRepresentation, or the unit is null or empty. Otherwise only the
            // representation's domain id is carried into the result.
            if (!value.HasValue || variableRepresentation == null || string.IsNullOrEmpty(uom))
            {
                return null;
            }

            return new VariableNumber(variableRepresentation.DomainId, uom, value.Value);
        }
    }
}
