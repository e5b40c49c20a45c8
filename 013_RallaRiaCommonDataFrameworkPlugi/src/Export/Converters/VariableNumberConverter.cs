/*
 * Turns a VariableNumber into a VariableNumberRepresentation. It copies the representation
 * DomainId, the source unit DomainID and the source value.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Converters
{
    using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
    using RallaRia.Representation.RepresentationSystem;
    
    public static class VariableNumberConverter
    {
        public static VariableNumberRepresentation Convert(VariableNumber variableNumber)
        {
            if (variableNumber == null)
            {
                return null;
            }

            // The value stays in its source unit; no unit conversion is done.
            return new VariableNumberRepresentation
            {
                Representation = variableNumber.Representation.DomainId,
                SourceUnit = variableNumber.SourceUnitOfMeasure.DomainID,
                Value = variableNumber.SourceValue
            };
        }
    }
}
