/*
 * Contract that turns ADAPT representation values into representation-system VariableNumber
 * objects. The input is a numeric value, a numeric value with a given VariableRepresentation, or a
 * general RepresentationValue.
 */
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IVariableNumberMapper
    {
        VariableNumber Map(NumericRepresentationValue value);
        VariableNumber Map(NumericRepresentationValue value, VariableRepresentation representation);
        VariableNumber Map(RepresentationValue value);
    }
}
