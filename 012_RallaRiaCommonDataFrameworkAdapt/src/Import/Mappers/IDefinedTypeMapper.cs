/*
 * Declares the import contract that converts an ADAPT RepresentationValue or EnumeratedValue into
 * a representation-system DefinedTypeValue.
 */
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IDefinedTypeMapper
    {
        DefinedTypeValue Map(RepresentationValue value);

        DefinedTypeValue Map(EnumeratedValue enumeratedValue);
    }
}
