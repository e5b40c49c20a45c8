/*
 * Produces log-model StateItem values for a ConsolidatedWorkingState that has already been mapped,
 * drawing on the card-model time-space chunks.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using ProtoTimeSpaceChunk =
    RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProtoTimeSpaceChunk;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IStateItemMapper
    {
        IEnumerable<StateItem> Map(ConsolidatedWorkingState workingState, IEnumerable<ProtoTimeSpaceChunk> timeSpaceChunks);
    }
}
