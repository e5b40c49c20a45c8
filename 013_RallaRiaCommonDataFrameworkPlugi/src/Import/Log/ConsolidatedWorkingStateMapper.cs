/*
 * Maps protobuf consolidated working states to log ConsolidatedWorkingState objects and attaches
 * to each a stream created by the caller's stream factory.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public class ConsolidatedWorkingStateMapper : IConsolidatedWorkingStateMapper
    {
        public List<ConsolidatedWorkingState> Map(
            IEnumerable<ProtoConsolidatedWorkingState> workingStates,
            IStreamFactory streamFactory)
        {
            // Null input gives an empty list. Otherwise there is one result per state in order,
            // and ToList runs the stream factory for all of them immediately.
            return workingStates == null ?
                new List<ConsolidatedWorkingState>() :
                workingStates.Select(c => Map(c, streamFactory)).ToList();
        }

        private ConsolidatedWorkingState Map(ProtoConsolidatedWorkingState workingState, IStreamFactory streamFactory)
        {
            var consolidatedWorkingState = new ConsolidatedWorkingState
            {
                Id = workingState.consolidated_working_state_id,
                IsControllable = workingState.controllable ?? false,
                NumberOfStates = workingState.number_of_states ?? 0
            };

            // The stream is created after the object is built because the factory receives the
            // populated state, with its Id already set.
            consolidatedWorkingState.Stream = streamFactory.CreateStateStream(consolidatedWorkingState);

            return consolidatedWorkingState;
        }
    }
}
