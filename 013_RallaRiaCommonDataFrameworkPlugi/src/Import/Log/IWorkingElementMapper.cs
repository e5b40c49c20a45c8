/*
 * Builds log-model working elements from card-model ones. The lists passed in have the types
 * returned by IWorkingDataMapper and IConsolidatedWorkingStateMapper, so those results can be
 * passed straight in.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using ProtoWorkingElement = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProtoWorkingElement;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IWorkingElementMapper
    {
        List<WorkingElement> Map(
            IEnumerable<ProtoWorkingElement> workingElements,
            List<WorkingData> workingData,
            List<ConsolidatedWorkingState> workingStates);
    }
}
