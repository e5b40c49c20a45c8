/*
 * Builds per-GPS-unit position histories from a log. For each GPS unit in the session's equipment
 * model, it walks the log's time-space chunks in order, decodes each chunk's protobuf streams
 * blob, and keeps the lat/lon streams whose id equals the unit id. The last emitted sample is
 * carried from GetGpsUnitDetails into the lazy iterators. As a result, only the first matching
 * stream of the whole log yields a start sample from its absolute start_* fields, and all later
 * streams yield only per-index delta samples. ActualTime is the chunk's session offset plus the
 * running sum of the stream's millisecond deltas.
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
    public class LatLonStreamFactory : ILatLonStreamFactory
    {
        /// <summary>
        /// Gets the LatLonStream details.
        /// </summary>
        /// <param name="logFile">The log file.</param>
        /// <param name="latLonStreamItem">The LatLonStream item.</param>
        /// <returns></returns>
        public object GetLatLonStreamDetails(ILogFile logFile, CardModelItem latLonStreamItem)
        {
            // One StreamItem is made per entry in gps_units, named by its id as decimal text.
            // Every entry triggers a full pass over the log's chunks.
            var gpsUnits = logFile.SessionContext.equipment_model.gps_units;
            var streamItems = new List<StreamItem<LatLonSample>>();
            foreach (var gps in gpsUnits)
            {
                streamItems.Add(new StreamItem<LatLonSample>
                {
                    Name = gps.id.ToString(),
                    Samples = GetGpsUnitDetails(logFile, gps.id.ToString()) as List<LatLonSample>
                });
            }

            return streamItems;
        }

        /// <summary>
        /// Gets the gps unit details.
        /// </summary>
        /// <param name="logFile">The log file.</param>
        /// <param name="gpsId">The gps identifier.</param>
        /// <returns></returns>
        public object GetGpsUnitDetails(ILogFile logFile, string gpsId)
        {
            // Stays null until a sample for this unit is produced. It is kept across chunks so
            // that at most one start sample appears in the whole result.
            var lastSample = default(LatLonSample);

            var comp = new List<LatLonSample>();
            foreach (ProtoTimeSpaceChunk timeSpaceChunk in logFile.TimeSpaceChunks)
            {
                var result = ProtobufSerializer.Deserialize<ProtoStreamsBlob>(timeSpaceChunk.streams_blob);
                // Convert.ToUInt32 throws when gpsId is not a number within uint range. Consuming
                // the iterator here keeps lastSample current for the next chunk.
                foreach (var latLonPairSample in CreateSamplesForStreamsBlob(Convert.ToUInt32(gpsId), lastSample, result, timeSpaceChunk))
                {
                    comp.Add(latLonPairSample);
                    lastSample = latLonPairSample;
                }
            }

            return comp;
        }

        private IEnumerable<LatLonSample> CreateSamplesForStreamsBlob(uint gpsId, LatLonSample previousSample, ProtoStreamsBlob streamsBlob, ProtoTimeSpaceChunk chunk)
        {
            // Stream ids, types and payloads are parallel lists sharing index i. Only stream_id's
            // length bounds the loop.
            for (int i = 0; i < streamsBlob.stream_id.Count; i++)
            {
                // Both the unit id and the lat/lon stream type must match. The same id used by
                // another stream type is ignored.
                if (streamsBlob.stream_id[i] == gpsId && streamsBlob.stream_type[i] == E_STREAM_TYPE.ES_LAT_LON_STREAM)
                {
                    var stream = ProtobufSerializer.Deserialize<LatLonStream>(streamsBlob.data_byte_array[i]);
                    foreach (var sample in CreateSamplesForStream(chunk, previousSample, stream))
                    {
                        yield return sample;
                        // After this update, later matching streams in the same blob see a
                        // non-null previous sample and skip their start values.
                        previousSample = sample;
                    }
                }
            }
        }

        private IEnumerable<LatLonSample> CreateSamplesForStream(ProtoTimeSpaceChunk chunk, LatLonSample previousSample, LatLonStream stream)
        {
            // Each stream's clock starts from its chunk's offset, not from the ActualTime of the
            // last emitted sample.
            var actualTime = chunk.delta_time_from_session_start;
            if (previousSample == null) // First sample
            {
                yield return CreateStartSample(chunk, stream, actualTime);
            }

            // The sample count equals time_delta_ms.Count. For example, a chunk offset of 2000
            // with deltas [40, 60, 0] gives ActualTime 2040, 2100 and 2100.
            for (int i = 0; i < stream.time_delta_ms.Count; i++)
            {
                actualTime = actualTime + stream.time_delta_ms[i];
                yield return CreateDeltaSample(stream, actualTime, i);
            }
        }

        /// <summary>
        /// Creates the delta sample.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="actualTime">The actual time.</param>
        /// <param name="i">The i.</param>
        /// <returns></returns>
        private LatLonSample CreateDeltaSample(LatLonStream stream, long? actualTime, int i)
        {
            // Index i reads the same position in every per-sample list. A list with i or fewer
            // entries leaves that property null rather than failing.
            var sample = new LatLonSample
            {
                ActualTime = actualTime,
                TimeDelta = GetValueAt(i, stream.time_delta_ms),
                SpeedDelta = GetValueAt(i, stream.speed_delta_m_per_sec_scale1E3),
                DistanceDelta = GetValueAt(i, stream.delta_distance_delta_mm),
                Accuracy = GetValueAt(i, stream.accuracy),
                DifferentialType = GetValueAt(i, stream.differential_type),
                ElevationDelta = GetValueAt(i, stream.elevation_delta_mm),
                HeadingDelta = GetValueAt(i, stream.heading_delta_arcdeg_scale10),
                IsInreverse = GetValueAt(i, stream.in_reverse),
                LatitudeDelta = GetValueAt(i, stream.latitude_delta_arcdeg_scale1E9),
                LongitudeDelta = GetValueAt(i, stream.longitude_delta_arcdeg_scale1E9),
                Reason = GetValueAt(i, stream.epoch_reason),
                VerticalAccuracyDelta = GetValueAt(i, stream.vertical_accuracy_delta_mm),
                YawRateDelta = GetValueAt(i, stream.yaw_rate_delta_arcdeg_per_sec_scale10)
            };
            return sample;
        }

        private static LatLonSample CreateStartSample(ProtoTimeSpaceChunk chunk, LatLonStream stream, long? actualTime)
        {
            // Absolute start readings, such as start_elevation_mm and
            // start_latitude_arcdeg_scale1E9, go into the *Delta properties, so in this first
            // sample those properties hold base values rather than steps. TimeDelta holds the
            // chunk's session offset.
            var sample = new LatLonSample
            {
                TimeDelta = chunk.delta_time_from_session_start,
                SpeedDelta = (int?)stream.start_speed_m_per_sec_scale1E3,
                DistanceDelta = (int?)stream.start_delta_distance_mm,
                Accuracy = stream.start_accuracy,
                DifferentialType = stream.start_differential_type,
                ElevationDelta = (int?)stream.start_elevation_mm,
                HeadingDelta = (int?)stream.start_heading_arcdeg_scale10,
                IsInreverse = stream.start_in_reverse,
                LatitudeDelta = (long?)stream.start_latitude_arcdeg_scale1E9,
                LongitudeDelta = (long?)stream.start_longitude_arcdeg_scale1E9,
                Reason = stream.start_epoch_reason,
                VerticalAccuracyDelta = (int?)stream.start_vertical_accuracy_mm,
                YawRateDelta = (int?)stream.start_yaw_rate_arcdeg_per_sec_scale10,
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
            // An index at or beyond Count returns null. Negative indexes are not checked, but the
            // only callers pass loop counters starting at 0.
            if (index >= items.Count)
            {
                return null;
            }
            return items[index];
        }
    }
}
