/*
 * Declares the export contract that converts a representation-system VariableNumber into an ADAPT
 * NumericRepresentationValue.
 */
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface INumericRepresentationValueMapper
    {
        NumericRepresentationValue Map(VariableNumber varNumber);
    }
}
