/*
 * Declares the export contract that yields an ADAPT OperationTypeEnum from either a
 * representation-system DefinedTypeValue or a framework log OperationType.
 */
using AgGateway.ADAPT.ApplicationDataModel.Common;
using RallaRia.Representation.RepresentationSystem;
using CommonLog = RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IOperationTypeMapper
    {
        OperationTypeEnum Map(DefinedTypeValue operationType);
        OperationTypeEnum Map(CommonLog.OperationType operationType);
    }
}
