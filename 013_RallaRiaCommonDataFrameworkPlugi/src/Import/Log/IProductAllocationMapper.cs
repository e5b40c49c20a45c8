/*
 * Converts card-model product allocations into log-model ProductAllocation objects. It needs the
 * card-model reference data context, the log-model working functions and the import settings.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using ProtoProductAllocation = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProductAllocation;
using ReferenceDataContext = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ReferenceDataContext;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IProductAllocationMapper
    {
        /// <summary>
        /// The input is the card-model list, aliased ProtoProductAllocation. The output is the
        /// log-model ProductAllocation, which comes through the imported ObjectModel.Log namespace
        /// because ProductAllocation has no alias in this file.
        /// </summary>
        List<ProductAllocation> Map(
            List<ProtoProductAllocation> productAllocations,
            ReferenceDataContext referenceDataContext, 
            List<WorkingFunction> workingFunctions,
            ImportSettings importSettings);
    }
}
