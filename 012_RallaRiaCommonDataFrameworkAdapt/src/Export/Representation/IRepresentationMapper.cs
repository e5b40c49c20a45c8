/*
 * Declares the export contract that converts representation-system representations into ADAPT
 * ones: variable representations to numeric, and defined representations to enumerated.
 */
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Representation
{
    public interface IRepresentationMapper
    {
        NumericRepresentation Map(VariableRepresentation representation);

        EnumeratedRepresentation Map(DefinedRepresentation representation);
    }
}
