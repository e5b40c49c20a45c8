using AgGateway.ADAPT.ApplicationDataModel.Common;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Converters
{
    /// <summary>
    /// Converts an internal working function type into an exchange operation type.
    /// </summary>
    public interface IOperationTypeConverter
    {
        OperationTypeEnum Convert(OperationType workingFunctionType);
    }
}
