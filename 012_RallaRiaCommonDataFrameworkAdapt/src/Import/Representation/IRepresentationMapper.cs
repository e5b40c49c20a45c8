/*
 * Contract that maps ADAPT enumerated representations to DefinedRepresentation and numeric ones to
 * VariableRepresentation in the representation system.
 */
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Representation
{
    public interface IRepresentationMapper
    {
        DefinedRepresentation Map(EnumeratedRepresentation representation);
        VariableRepresentation Map(NumericRepresentation representation);
    }
}
