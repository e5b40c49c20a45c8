/*
 * Declares the import contract that turns an ADAPT OperationTypeEnum into a framework
 * OperationType. Because the framework WorkingData list is also supplied, the result may depend on
 * it as well as on the enum.
 */
using System.Collections.Generic;
using AdaptOperationType = AgGateway.ADAPT.ApplicationDataModel.Common.OperationTypeEnum;
using CdfOperationType = RallaRia.CommonDataFramework.ObjectModel.Log.OperationType;
using CdfWorkingData = RallaRia.CommonDataFramework.ObjectModel.Log.WorkingData;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Converters
{
    public interface IOperationTypeConverter
    {
        CdfOperationType Convert(AdaptOperationType operationType, List<CdfWorkingData> workingDatas);
    }
}
