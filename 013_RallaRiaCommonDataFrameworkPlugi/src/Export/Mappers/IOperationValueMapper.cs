using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Only a list overload exists, so a single OperationValue must be wrapped in a list to map.
    /// </summary>
    public interface IOperationValueMapper
    {
        /// <summary>
        /// Maps the specified operation values.
        /// </summary>
        /// <param name="operationValues">The operation values.</param>
        /// <returns></returns>
        List<OperationValue> Map(List<ObjectModel.Setup.OperationValue> operationValues);
    }
}
