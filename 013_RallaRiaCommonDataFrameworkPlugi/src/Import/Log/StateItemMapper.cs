/*
 * Turns the work-state stream with one given id into a lazy sequence of state items drawn from the
 * session's time-space chunks. Map walks the chunks in order and deserializes each chunk's streams
 * blob. MapStateitemsForBlob picks the entries whose id and type mark them as that work-state
 * stream. MapStateItemsForStatusStream then expands each entry into timestamped items built by
 * CreateStateItem. Nothing is deserialized until the caller enumerates the result.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Serializers;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public class StateItemMapper
        : IStateItemMapper
    {
        public IEnumerable<StateItem> Map(ConsolidatedWorkingState workingState, IEnumerable<ProtoTimeSpaceChunk> timeSpaceChunks)
        {
            bool hasPreviousChunk = false;
            foreach (var currentChunk in timeSpaceChunks)
            {
                // Stops at the first chunk without a blob, so later chunks are not read even if
                // they carry data.
                if (currentChunk.streams_blob == null)
                {
                    break;
                }

                var streamsBlob = ProtobufSerializer.Deserialize<ProtoStreamsBlob>(currentChunk.streams_blob);
                foreach (var stateItem in MapStateitemsForBlob(workingState, streamsBlob, currentChunk, hasPreviousChunk))
                {
                    yield return stateItem;
                }
                // Set after the first chunk with a blob, whether or not that chunk held a matching
                // stream, so a start work state can only come from that first chunk.
                hasPreviousChunk = true;
            }
        }

        private static IEnumerable<StateItem> MapStateitemsForBlob(ConsolidatedWorkingState workingState, ProtoStreamsBlob streamsBlob, ProtoTimeSpaceChunk currentChunk, bool hasPreviousChunk)
        {
            // stream_id, stream_type and data_byte_array are parallel lists read at the same index
            // i.
            for (int i = 0; i < streamsBlob.stream_id.Count; i++)
            {
                if ((long)streamsBlob.stream_id[i] == workingState.Id &&
                    streamsBlob.stream_type[i] == E_STREAM_TYPE.ES_WORKSTATE_STREAM) 
                {
                    var statusStream = ProtobufSerializer.Deserialize<StatusStream>(streamsBlob.data_byte_array[i]);
                    foreach (var stateItem in MapStateItemsForStatusStream(statusStream, currentChunk, hasPreviousChunk))
                    {
                        yield return stateItem;
                    }
                }
            }
        }

        private static IEnumerable<StateItem> MapStateItemsForStatusStream(StatusStream statusStream, ProtoTimeSpaceChunk currentChunk, bool hasPreviousChunk)
        {
            // Each item's time is the chunk's offset from session start (0 if absent) plus the
            // running sum of deltas up to and including its own. With offset 1000 and deltas [100,
            // 50], the items fall at 1100 and 1150.
            long cumulativeTime = currentChunk.delta_time_from_session_start ?? 0;

            if (!hasPreviousChunk && statusStream.start_workstate != null)
            {
                // A negative first delta places the start state before the chunk offset. The items
                // of the loop below keep their own times, so with offset 1000 and deltas
                // [-200, 50] the times are 800, 800 and 850.
                long startTime = cumulativeTime;
                if (statusStream.time_delta_ms.Count > 0
                    && statusStream.time_delta_ms[0] < 0)
                {
                    startTime += statusStream.time_delta_ms[0];
                }
                yield return CreateStateItem(startTime, statusStream.start_workstate);
            }

            for (int i = 0; i < statusStream.time_delta_ms.Count; i++)
            {
                cumulativeTime += statusStream.time_delta_ms[i];
                // workstate[i] is paired with time_delta_ms[i], so the loop needs workstate to
                // have at least as many entries as there are deltas.
                yield return CreateStateItem(cumulativeTime, statusStream.workstate[i]);
            }
        }

        private static StateItem CreateStateItem(long? cumulativeTime, ProtoWorkStateStatus protoWorkStateStatus)
        {
            // The elapsed time is cast to int. Each state becomes true only for WS_ON, so any
            // other enum value reads as false.
            var stateItem = new StateItem(0)
            {
                SessionElapsedTime = (int) cumulativeTime.GetValueOrDefault(),
                WorkStates = protoWorkStateStatus.state.Select(s => s == EWorkState.WS_ON).ToList()
            };
            return stateItem;
        }
    }
}
