/*
 * Contract that maps an ADAPT OperationTypeEnum value to a representation-system DefinedTypeValue.
 */
using RallaRia.Representation.RepresentationSystem;
using AgGateway.ADAPT.ApplicationDataModel.Common;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IOperationTypeMapper
    {
        DefinedTypeValue Map(OperationTypeEnum operationType);
    }
}
