/*
 * Converts card-model working functions into log-model WorkingFunction objects. It uses the stream
 * factory, the card-model reference data context and the card-model product allocations, aliased
 * to avoid a clash with the log type.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;
using ProductAllocation = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProductAllocation;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IWorkingFunctionMapper
    {
        List<WorkingFunction> Map(
            IEnumerable<ProtoWorkingFunction> workingFunctions,
            IStreamFactory streamFactory,
            ReferenceDataContext referenceDataContext,
            List<ProductAllocation> productAllocations);
    }
}
