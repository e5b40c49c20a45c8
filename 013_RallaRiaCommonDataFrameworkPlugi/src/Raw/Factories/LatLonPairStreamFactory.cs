/*
 * Builds per-rank location histories from a log. For every rank of the session's working
 * functions, it walks the log's time-space chunks in order, decodes each chunk's protobuf streams
 * blob, and picks out the rank-location streams whose id matches the rank. GetRankDetails passes
 * the last emitted sample into the lazy iterators. Because of this, only the first matching stream
 * in the whole log yields a start sample built from its absolute start_* fields, and every later
 * stream yields only its per-index delta samples. Each sample's ActualTime is the chunk's offset
 * from session start plus the running sum of the stream's millisecond deltas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Serializers;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Models;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Factories
{
    public class LatLonPairStreamFactory : ILatLonPairStreamFactory
    {
        /// <summary>
        /// Gets the LatLonPairStream details.
        /// </summary>
        /// <param name="logFile">The log file.</param>
        /// <param name="latLonPairStreamItem">The LatLonPairStream item.</param>
        /// <returns></returns>
        public object GetLatLonPairStreamDetails(ILogFile logFile, CardModelItem latLonPairStreamItem)
        {
            // Ranks are flattened across all working functions. A rank id listed under two
            // functions produces two entries, and each entry rescans every chunk of the log.
            var ranks = logFile.SessionContext.GetWorkingFunctions().SelectMany(f => f.ranks);
            var streamItems = new List<StreamItem<LatLonPairSample>>();
            foreach (var r in ranks)
            {
                // Name is the rank id as decimal text, and GetRankDetails parses the same text
                // back to uint. The as-cast succeeds because GetRankDetails always returns a
                // List<LatLonPairSample>.
                streamItems.Add(new StreamItem<LatLonPairSample>
                {
                    Name = r.rank_id.ToString(),
                    Samples = GetRankDetails(logFile, r.rank_id.ToString()) as List<LatLonPairSample>
                });
            }

            return streamItems;
        }

        /// <summary>
        /// Gets the rank details.
        /// </summary>
        /// <param name="logFile">The log file.</param>
        /// <param name="rankId">The rank identifier.</param>
        /// <returns></returns>
        public object GetRankDetails(ILogFile logFile, string rankId)
        {
            // Stays null until the first matching sample is emitted. That null is what makes
            // CreateSamplesForStream emit a start sample, so it is kept across chunks rather than
            // reset per chunk.
            var lastSample = default (LatLonPairSample);

            var comp = new List<LatLonPairSample>();
            // Chunks are taken in the log's own order, which fixes the order of samples in the
            // result.
            foreach (ProtoTimeSpaceChunk timeSpaceChunk in logFile.TimeSpaceChunks)
            {
                var result = ProtobufSerializer.Deserialize<ProtoStreamsBlob>(timeSpaceChunk.streams_blob);
                // Convert.ToUInt32 throws when rankId is not a number within uint range. The
                // iterator is consumed here, so lastSample is current before the next chunk is
                // decoded.
                foreach (var latLonPairSample in CreateSamplesForStreamsBlob(Convert.ToUInt32(rankId), lastSample, result, timeSpaceChunk))
                {
                    comp.Add(latLonPairSample);
                    lastSample = latLonPairSample;
                }
            }

            return comp;
        }

        private IEnumerable<LatLonPairSample> CreateSamplesForStreamsBlob(uint rankId, LatLonPairSample previousSample, ProtoStreamsBlob streamsBlob, ProtoTimeSpaceChunk chunk)
        {
            // stream_id, stream_type and data_byte_array are parallel lists read at the same
            // index. The loop length comes from stream_id alone.
            for (int i = 0; i < streamsBlob.stream_id.Count; i++)
            {
                // A stream is used only when its id equals the rank and its type is the
                // rank-location type. Other stream types that share the id are skipped.
                if (streamsBlob.stream_id[i] == rankId && streamsBlob.stream_type[i] == E_STREAM_TYPE.ES_RANK_LOCATION_STREAM)
                {
                    var stream = ProtobufSerializer.Deserialize<LatLonPairStream>(streamsBlob.data_byte_array[i]);
                    foreach (var sample in CreateSamplesForStream(chunk, previousSample, stream))
                    {
                        yield return sample;
                        // Updating the local copy means that a second matching stream in the same
                        // blob no longer sees null, so it emits no start sample.
                        previousSample = sample;
                    }
                }
            }
        }

        private IEnumerable<LatLonPairSample> CreateSamplesForStream(ProtoTimeSpaceChunk chunk, LatLonPairSample previousSample, LatLonPairStream stream)
        {
            // Every stream restarts its clock at the chunk's offset from session start, even when
            // an earlier stream in the same chunk has already advanced past it.
            var actualTime = chunk.delta_time_from_session_start;
            if (previousSample == null) // First sample
            {
                yield return CreateStartSample(chunk, stream, actualTime);
            }

            // time_delta_ms drives the sample count, so every delta sample has a TimeDelta. Other
            // per-sample lists that are shorter yield nulls instead.
            for (int i = 0; i < stream.time_delta_ms.Count; i++)
            {
                // Deltas accumulate. With a chunk offset of 5000 and time_delta_ms of [100, 250],
                // the samples get ActualTime 5100 and 5350, after a start sample at 5000 if one is
                // emitted.
                actualTime = actualTime + stream.time_delta_ms[i];
                yield return CreateDeltaSample(stream, i, actualTime);
            }
        }

        /// <summary>
        /// Puts the stream's absolute start values into the *Delta properties. Its TimeDelta is the
        /// chunk's session offset rather than a millisecond step.
        /// </summary>
        private static LatLonPairSample CreateStartSample(ProtoTimeSpaceChunk chunk, LatLonPairStream stream, long? actualTime)
        {
            var sample = new LatLonPairSample
            {
                LeftLatitudeDelta = (long?)stream.start_latitude_left_arcdeg_scale1E9,
                LeftLongitudeDelta = (long?)stream.start_longitude_left_arcdeg_scale1E9,
                RightLatitudeDelta = (long?)stream.start_latitude_right_arcdeg_scale1E9,
                RightLongitudeDelta = (long?)stream.start_longitude_right_arcdeg_scale1E9,
                Reason = stream.start_epoch_reason,
                ImplementHeadingDelta = (int?)stream.start_implement_heading_arcdeg_scale10,
                TimeDelta = chunk.delta_time_from_session_start,
                SpeedDelta = (int?)stream.start_speed_m_per_sec_scale1E3,
                DistanceDelta = (int?)stream.start_delta_distance_mm,
                IsInReverse = stream.start_in_reverse,
                ActualTime = actualTime
            };
            return sample;
        }

        /// <summary>
        /// Creates the delta sample.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="i">The i.</param>
        /// <param name="actualTime">The actual time.</param>
        /// <returns></returns>
        private LatLonPairSample CreateDeltaSample(LatLonPairStream stream, int i, long? actualTime)
        {
            var sample = new LatLonPairSample
            {
                LeftLatitudeDelta = GetValueAt(i, stream.latitude_left_delta_arcdeg_scale1E9),
                LeftLongitudeDelta = GetValueAt(i, stream.longitude_left_delta_arcdeg_scale1E9),
                RightLatitudeDelta = GetValueAt(i, stream.latitude_right_delta_arcdeg_scale1E9),
                RightLongitudeDelta = GetValueAt(i, stream.longitude_right_delta_arcdeg_scale1E9),
                Reason = GetValueAt(i, stream.epoch_reason),
                ImplementHeadingDelta = GetValueAt(i, stream.implement_heading_delta_scale10),
                TimeDelta = GetValueAt(i, stream.time_delta_ms),
                SpeedDelta = GetValueAt(i, stream.speed_delta_m_per_sec_scale1E3),
                DistanceDelta = GetValueAt(i, stream.delta_distance_delta_mm),
                IsInReverse = GetValueAt(i, stream.in_reverse),
                ActualTime = actualTime
            };
            return sample;
        }

        /// <summary>
        /// Gets the value at index i from the list of items.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="index">The index.</param>
        /// <param name="items">The items.</param>
        /// <returns></returns>
        private T? GetValueAt<T>(int index, List<T> items) where T : struct
        {
            // Lets the parallel per-sample lists differ in length, so a missing entry becomes null
            // instead of throwing.
            if (index >= items.Count)
            {
                return null;
            }
            return items[index];
        }
    }
}
