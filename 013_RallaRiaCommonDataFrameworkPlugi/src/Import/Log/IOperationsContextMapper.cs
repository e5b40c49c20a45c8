/*
 * Builds a log-model OperationsContext from the card-model operations context and reference data
 * context. The working functions that were already mapped and the import settings are passed in
 * too, so those must exist first.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IOperationsContextMapper
    {
        OperationsContext Map(CardModel.Models.Protobuf.OperationsContext operationsContext,
                              CardModel.Models.Protobuf.ReferenceDataContext referenceDataContext,
                              List<WorkingFunction> workingFunctions,
                              ImportSettings importSettings);
    }
}
