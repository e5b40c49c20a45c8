/*
 * Rebuilds work-state status samples from a log file's time-space chunks. GetStatusStreamDetails
 * makes one named stream item per consolidated working state of the session's working functions.
 * Each item's samples come from GetConsolidatedWorkingStateDetails, which deserializes every
 * chunk's streams blob and expands each matching work-state stream into samples. Times are
 * absolute from the session start. The previous sample is threaded through the calls, so one start
 * sample opens the whole sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Serializers;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Factories
{
    public class StatusStreamFactory : IStatusStreamFactory
    {
        public object GetStatusStreamDetails(ILogFile logFile, CardModelItem statusStreamItem)
        {
            // Working states from all working functions are flattened, giving one stream item per
            // state, in order. Each item rescans and re-deserializes every chunk.
            var states = logFile.SessionContext.GetWorkingFunctions().SelectMany(x => x.consolidated_working_states);

            var streamItems = new List<StreamItem<StatusSample>>();

            foreach (var state in states)
            {
                streamItems.Add(new StreamItem<StatusSample>
                {
                    Name = state.consolidated_working_state_id.ToString(),
                    Samples = GetConsolidatedWorkingStateDetails(logFile, state.consolidated_working_state_id.ToString()) as List<StatusSample>,
                });

            }

            return streamItems;

        }

        public object GetConsolidatedWorkingStateDetails(ILogFile logFile, string streamId)
        {
            var samples = new List<StatusSample>();
            StatusSample previousSample = null;

            // Chunks are processed in log order, and previousSample carries across chunks. The
            // start sample therefore appears only before the first matching stream in the whole
            // log.
            foreach (var chunk in logFile.TimeSpaceChunks)
            {
                var streamsBlob = ProtobufSerializer.Deserialize<ProtoStreamsBlob>(chunk.streams_blob);
                // The string id is converted back to uint; a non-numeric or out-of-range id
                // throws.
                foreach (var sample in CreateSamplesForStreamsBlob(Convert.ToUInt32(streamId), previousSample, streamsBlob, chunk))
                {
                    samples.Add(sample);
                    previousSample = sample;
                }
            }

            return samples;
        }

        /// <summary>
        /// gpsId holds the stream id being matched. stream_id, stream_type and data_byte_array are
        /// parallel lists indexed by i.
        /// </summary>
        private IEnumerable<StatusSample> CreateSamplesForStreamsBlob(uint gpsId, StatusSample previousSample, ProtoStreamsBlob streamsBlob, ProtoTimeSpaceChunk chunk)
        {
            for (var i = 0; i < streamsBlob.stream_id.Count; i++)
            {
                // An entry is used only if both its id matches and its type is the work-state
                // stream type.
                if (streamsBlob.stream_id[i] != gpsId || streamsBlob.stream_type[i] != E_STREAM_TYPE.ES_WORKSTATE_STREAM)
                {
                    continue;
                }

                var status = ProtobufSerializer.Deserialize<StatusStream>(streamsBlob.data_byte_array[i]);

                foreach (var item in CreateSamplesForStream(chunk, previousSample, status))
                {
                    yield return item;

                    // Updating after each yield means a second matching stream in the same chunk
                    // sees a non-null previous sample and emits no extra start sample.
                    previousSample = item;
                }
            }
        }
        private IEnumerable<StatusSample> CreateSamplesForStream(ProtoTimeSpaceChunk chunk, StatusSample previousSample, StatusStream statusStream)
        {
            // Each stream's clock restarts at its chunk's offset from the session start. For
            // example, offset 5000 and deltas [100, 250] give times 5000 (start sample, if first),
            // 5100 and 5350.
            var actualTime = chunk.delta_time_from_session_start;

            if (previousSample == null)
            {
                yield return CreateStartSample(chunk, actualTime, statusStream);
            }

            for (var i = 0; i < statusStream.time_delta_ms.Count; i++)
            {
                // actualTime is a nullable long, so a null chunk offset keeps every accumulated
                // time null.
                actualTime += statusStream.time_delta_ms[i];

                yield return CreateDeltaSample(statusStream, actualTime, i);
            }
        }

        private static StatusSample CreateDeltaSample(StatusStream statusStream, long? actualTime, int i)
        {
            return new StatusSample
            {
                ActualTime = actualTime,
                TimeDelta = statusStream.time_delta_ms[i],
                States = GetState(statusStream.workstate[i])
            };
        }

        private static StatusSample CreateStartSample(ProtoTimeSpaceChunk chunk, long? actualTime, StatusStream stream)
        {
            // The start sample's TimeDelta is the chunk's session offset, not a per-sample delta,
            // and its states come from start_workstate.
            return new StatusSample
            {
                ActualTime = actualTime,
                TimeDelta = chunk.delta_time_from_session_start,
                States = GetState(stream.start_workstate)
            };
        }

        private static List<EWorkState> GetState(ProtoWorkStateStatus status)
        {
            // A missing work-state status gives null States rather than an empty list.
            return status == null ? null : status.state;
        }
    }
}
