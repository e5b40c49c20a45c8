using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Two overloads, for a list of setup operations or a single one. A literal null argument is
    /// ambiguous between them and will not compile.
    /// </summary>
    public interface IOperationMapper
    {
        /// <summary>
        /// Maps the specified operations.
        /// </summary>
        /// <param name="operations">The operations.</param>
        /// <returns></returns>
        /// <date>1/2/2015 8:15:00 PM</date>
        List<Operation> Map(List<ObjectModel.Setup.Operation> operations);


        /// <summary>
        /// Maps the Protobuf operation
        /// </summary>
        /// <param name="operation">The operation.</param>
        /// <returns></returns>
        Operation Map(ObjectModel.Setup.Operation operation);
    }
}
