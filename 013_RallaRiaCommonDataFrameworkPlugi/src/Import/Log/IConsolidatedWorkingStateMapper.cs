/*
 * Turns card-model consolidated working states into log-model ConsolidatedWorkingState objects. An
 * IStreamFactory, whose CreateStateStream takes a ConsolidatedWorkingState, is passed in for
 * building their state streams.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using ProtoConsolidatedWorkingState = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProtoConsolidatedWorkingState;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IConsolidatedWorkingStateMapper
    {
        List<ConsolidatedWorkingState> Map(IEnumerable<ProtoConsolidatedWorkingState> workingStates, IStreamFactory streamFactory);
    }
}
