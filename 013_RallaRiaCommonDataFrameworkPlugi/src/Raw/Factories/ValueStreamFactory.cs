/*
 * Rebuilds working-data value samples from a log file's time-space chunks. GetValueStreamDetails
 * makes one stream item per data entry of the session's working functions. GetWorkingDataDetails
 * deserializes each chunk's streams blob and expands matching working-data streams into samples.
 * Each sample has an absolute time and a value delta. A single start sample, carrying the stream's
 * start value, opens the whole sequence.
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
    public class ValueStreamFactory : IValueStreamFactory
    {
        public object GetValueStreamDetails(ILogFile logFile, CardModelItem valueStreamItem)
        {
            // Data entries from all working functions are flattened, one stream item per entry;
            // each item triggers a full pass over all chunks.
            var data = logFile.SessionContext.GetWorkingFunctions().SelectMany(f => f.data);

            var streamItems = new List<StreamItem<ValueSample>>();

            foreach (var d in data)
            {
                streamItems.Add(new StreamItem<ValueSample>
                {
                    Name = d.data_id.ToString(),
                    Samples = GetWorkingDataDetails(logFile, d.data_id.ToString()) as List<ValueSample>
                });

            }

            return streamItems;
        }

        public object GetWorkingDataDetails(ILogFile logFile, string workingDataId)
        {
            var samples = new List<ValueSample>();
            ValueSample previousSample = null;

            // previousSample spans chunks, so only the first matching stream in the log begins
            // with a start sample.
            foreach (var chunk in logFile.TimeSpaceChunks)
            {
                var streamsBlob = ProtobufSerializer.Deserialize<ProtoStreamsBlob>(chunk.streams_blob);
                // The id string is parsed back to uint; non-numeric or out-of-range text throws.
                foreach (var sample in CreateSamplesForStreamsBlob(Convert.ToUInt32(workingDataId), previousSample, streamsBlob, chunk))
                {
                    samples.Add(sample);
                    previousSample = sample;
                }
            }

            return samples;
        }

        private IEnumerable<ValueSample> CreateSamplesForStreamsBlob(uint streamId, ValueSample previousSample, ProtoStreamsBlob streamsBlob, ProtoTimeSpaceChunk chunk)
        {
            for (var i = 0; i < streamsBlob.stream_id.Count; i++)
            {
                // Both the id and the working-data stream type must match; the parallel lists are
                // read at the same index i.
                if (streamsBlob.stream_id[i] != streamId || streamsBlob.stream_type[i] != E_STREAM_TYPE.ES_WORKING_DATA_STREAM)
                {
                    continue;
                }

                var valueStream = ProtobufSerializer.Deserialize<ValueStream>(
                    streamsBlob.data_byte_array[i]);

                foreach (var item in CreateSamplesForStream(chunk, previousSample, valueStream))
                {
                    yield return item;

                    // Updated after each yield so a later matching stream in the same chunk does
                    // not emit another start sample.
                    previousSample = item;
                }
            }
        }

        private IEnumerable<ValueSample> CreateSamplesForStream(ProtoTimeSpaceChunk chunk, ValueSample previousSample, ValueStream valueStream)
        {
            // Time accumulates from the chunk's session offset. For example, offset 2000 and
            // deltas [40, 60] give times 2040 and 2100, after a 2000 start sample if this is the
            // first stream.
            var actualTime = chunk.delta_time_from_session_start;

            if (previousSample == null)
            {
                yield return CreateStartSample(chunk, valueStream, actualTime);
            }

            for (var i = 0; i < valueStream.time_delta_ms.Count; i++)
            {
                actualTime += valueStream.time_delta_ms[i];

                yield return CreateDeltaSample(valueStream, actualTime, i);
            }
        }

        private static ValueSample CreateDeltaSample(ValueStream valueStream, long? actualTime, int i)
        {
            return new ValueSample
            {
                ActualTime = actualTime,
                TimeDelta = valueStream.time_delta_ms[i],
                ValueDelta = valueStream.value_delta[i]
            };
        }

        private static ValueSample CreateStartSample(ProtoTimeSpaceChunk chunk, ValueStream valueStream, long? actualTime)
        {
            return new ValueSample
            {
                ActualTime = actualTime,
                TimeDelta = chunk.delta_time_from_session_start,
                ValueDelta = valueStream.start_value.HasValue ? (long?)valueStream.start_value.Value : null
            };
        }
    }
}
