/*
 * Turns GPS records held in protobuf time-space chunks into a lazily yielded sequence of
 * LocationItem objects. Map walks the chunks in order and tells each one whether an earlier chunk
 * came before it. Each chunk's streams blob is deserialized, and each lat/lon stream whose id
 * matches the GPS id is expanded into items. A stream holds absolute start values plus per-sample
 * deltas, so the expansion keeps running totals and rescales the fixed-point integers into meters,
 * degrees and speeds through VariableNumberConverter. A start-only item is emitted only for the
 * first chunk, and only when every start field is present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Serializers;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Converters;
using RallaRia.Representation;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public class LocationItemMapper : ILocationItemMapper
    {
        /// <summary>
        /// Multipliers that undo the fixed-point scaling in the field names, e.g. a heading of 1234
        /// times Reverse1E1 gives 123.4; MilliToMeters has the same value as Reverse1E3 and is used
        /// for millimeter fields.
        /// </summary>
        public const double Reverse1E1 = 1.0 / 10.0;
        public const double Reverse1E3 = 1.0 / 1000.0;
        public const double Reverse1E9 = 1.0 / 1000000000.0;
        public const double MilliToMeters = 1.0 / 1000.0;

        /// <summary>
        /// Runs lazily, so nothing is deserialized until the caller enumerates. The flag turns true
        /// after the first chunk whether or not that chunk had a matching stream, so only the first
        /// chunk in the sequence can produce a start item.
        /// </summary>
        public IEnumerable<LocationItem> Map(GPS gps, IEnumerable<ProtoTimeSpaceChunk> timeSpaceChunks)
        {
            var hasPreviousChunk = false;

            foreach (var timeSpaceChunk in timeSpaceChunks)
            {
                // The flag is copied into a local before the nested iterator is created, so the
                // value it receives is the one in effect for this chunk.
                var hasPreviousChunkConstant = hasPreviousChunk;
                foreach (var locationItem in MapLocationItemsForChunk(gps.Id, timeSpaceChunk, hasPreviousChunkConstant))
                {
                    yield return locationItem;
                }

                hasPreviousChunk = true;
            }
        }

        /// <summary>
        /// A chunk with a null streams blob yields nothing.
        /// </summary>
        private IEnumerable<LocationItem> MapLocationItemsForChunk(long gpsId, ProtoTimeSpaceChunk timeSpaceChunk, bool hasPreviousChunk)
        {
            if (timeSpaceChunk.streams_blob != null && timeSpaceChunk.streams_blob.Length >= 0)
            {
                var streamsBlob = ProtobufSerializer.Deserialize<ProtoStreamsBlob>(timeSpaceChunk.streams_blob);

                // stream_id, stream_type and data_byte_array are parallel lists read at the same
                // index i, so they must be the same length; streams for other ids or of other
                // types are skipped.
                for (int i = 0; i < streamsBlob.stream_id.Count; i++)
                {
                    if (streamsBlob.stream_id[i] == gpsId && streamsBlob.stream_type[i] == E_STREAM_TYPE.ES_LAT_LON_STREAM)
                    {
                        LatLonStream latLonStream = ProtobufSerializer.Deserialize<LatLonStream>(streamsBlob.data_byte_array[i]);

                        foreach (var locationItem in MapLocationItemsForLatLongStream(timeSpaceChunk, hasPreviousChunk, latLonStream))
                        {
                            yield return locationItem;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each running total starts from the stream's start value, or 0 when that value is absent,
        /// and every sample adds its delta. For example, a chunk time of 5000 with time deltas 1000
        /// and 1000 gives samples at 6000 and 7000; a start latitude of 45000000000 with deltas 100
        /// and -50 gives 45.0000001 and 45.00000005 degrees.
        /// </summary>
        private IEnumerable<LocationItem> MapLocationItemsForLatLongStream(ProtoTimeSpaceChunk timeSpaceChunk, bool hasPreviousChunk, LatLonStream latLonStream)
        {
            var cumlativeTime = timeSpaceChunk.delta_time_from_session_start.GetValueOrDefault();
            var accuracy = latLonStream.start_accuracy.GetValueOrDefault();
            var distance = latLonStream.start_delta_distance_mm.GetValueOrDefault();
            var elevation = latLonStream.start_elevation_mm.GetValueOrDefault();
            var heading = latLonStream.start_heading_arcdeg_scale10.GetValueOrDefault();
            var longitude = latLonStream.start_longitude_arcdeg_scale1E9.GetValueOrDefault();
            var latitude = latLonStream.start_latitude_arcdeg_scale1E9.GetValueOrDefault();
            var verticalAccuracy = latLonStream.start_vertical_accuracy_mm.GetValueOrDefault();
            var speed = latLonStream.start_speed_m_per_sec_scale1E3.GetValueOrDefault();

            if (ShouldCreateInitialItem(latLonStream, hasPreviousChunk))
            {
                // A negative first time delta moves the start item's time earlier. That
                // adjustment is made in CreateInitialLocationItem, so the samples below keep
                // their own times.
                var initialItem = CreateInitialLocationItem(timeSpaceChunk, latLonStream);
                yield return initialItem;
            }

            // time_delta_ms sets the sample count, so every other per-sample list read with index
            // i must have at least as many entries, or indexing throws.
            for (int i = 0; i < latLonStream.time_delta_ms.Count; i++)
            {
                // A negative first delta lowers the running time too, so with a chunk time of 5000
                // and a first delta of -200 the first sample lands at 4800, the same time the
                // start item gets.
                cumlativeTime += latLonStream.time_delta_ms[i];
                accuracy += latLonStream.accuracy[i];
                distance += latLonStream.delta_distance_delta_mm[i];
                elevation += latLonStream.elevation_delta_mm[i];
                heading += latLonStream.heading_delta_arcdeg_scale10[i];
                longitude += latLonStream.longitude_delta_arcdeg_scale1E9[i];
                latitude += latLonStream.latitude_delta_arcdeg_scale1E9[i];
                // An empty vertical-accuracy delta list is treated as all zeros, so the start
                // value carries through unchanged.
                verticalAccuracy += (latLonStream.vertical_accuracy_delta_mm.Any() ? latLonStream.vertical_accuracy_delta_mm[i]: 0);
                speed += latLonStream.speed_delta_m_per_sec_scale1E3[i]; // Always in m/sec

                // Totals stay in their scaled integer form between samples and are only rescaled
                // here, so no rounding accumulates across deltas.
                var item = new LocationItem(0)
                {
                    SessionElapsedTime = (int) cumlativeTime,
                    Accuracy = VariableNumberConverter.Convert(accuracy, RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrGPSAccuracy, "prcnt"),
                    DifferentialType = CreateDifferentialType(latLonStream.differential_type[i]),
                    Distance = VariableNumberConverter.Convert(distance * MilliToMeters, RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrDistanceTraveled, "m"),
                    InReverse = latLonStream.in_reverse[i],
                    Location = CreateLocation(elevation, heading, longitude, latitude, verticalAccuracy),
                    Speed = CreateSpeed(speed)
                };

                yield return item;
            }
        }

        /// <summary>
        /// Divides the 1E3-scaled value by 1000 before conversion, e.g. 12500 becomes 12.5; a null
        /// input stays null through the multiplication.
        /// </summary>
        private VariableNumber CreateSpeed(double? speedMPerSecScale1E3)
        {
            return VariableNumberConverter.Convert(speedMPerSecScale1E3*Reverse1E3, RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrVehicleSpeed, "km1hr-1");
        }

        /// <summary>
        /// Nullable arithmetic passes null elevation, heading or vertical accuracy on to the
        /// converter as null, while a missing longitude or latitude becomes 0. For example, an
        /// elevation of 250000 mm becomes 250 m.
        /// </summary>
        private SpatialLocation CreateLocation(double? elevation, double? heading, double? longitude, double? latitude, double? verticalAccuracy)
        {
            var spatialLocation = new SpatialLocation();
            spatialLocation.Elevation = VariableNumberConverter.Convert(elevation * Reverse1E3, RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrElevation, "m");
            spatialLocation.Heading = VariableNumberConverter.Convert(heading * Reverse1E1, RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrHeading, "arcdeg"); ;
            spatialLocation.Point = new Point
            {
                Longitude = longitude.GetValueOrDefault() * Reverse1E9,
                Latitude = latitude.GetValueOrDefault() * Reverse1E9
            };
            spatialLocation.VerticalAccuracy = VariableNumberConverter.Convert(verticalAccuracy * MilliToMeters, RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrGPSVerticalAccuracy, "m");
            return spatialLocation;
        }

        /// <summary>
        /// A null value, or any enum value not listed below, falls through to Unknown.
        /// </summary>
        private DifferentialType CreateDifferentialType(EDifferentialType? differentialType)
        {
            if (differentialType.HasValue)
            {
                switch (differentialType.GetValueOrDefault())
                {
                    case EDifferentialType.DT_JD_DIFFERENTIAL:
                        return DifferentialType.JD_DIFFERENTIAL;
                    case EDifferentialType.DT_NONJD_DIFFERENTIAL:
                        return DifferentialType.NONJD_DIFFERENTIAL;
                    case EDifferentialType.DT_NO_DIFFERENTIAL:
                        return DifferentialType.NO_DIFFERENTIAL;
                    case EDifferentialType.DT_RTK:
                        return DifferentialType.RTK;
                    case EDifferentialType.DT_RTK_X:
                        // The source's DT_RTK_X value maps to RTK_float.
                        return DifferentialType.RTK_float;
                    case EDifferentialType.DT_SF1:
                        return DifferentialType.SF1;
                    case EDifferentialType.DT_SF2:
                        return DifferentialType.SF2;
                    case EDifferentialType.DT_SF3:
                        return DifferentialType.SF3;
                    case EDifferentialType.DT_WAAS_EGNOS:
                        return DifferentialType.WAAS_EGNOS;
                }
            }

            return DifferentialType.Unknown;
        }

        /// <summary>
        /// Builds the item from the start fields alone, without any deltas, using the chunk's time
        /// offset truncated to int.
        /// </summary>
        private LocationItem CreateInitialLocationItem(ProtoTimeSpaceChunk timeSpaceChunk, LatLonStream latLonStream)
        {
            var startTime = (int)timeSpaceChunk.delta_time_from_session_start.GetValueOrDefault();
            if (latLonStream.time_delta_ms.Count > 0 && latLonStream.time_delta_ms[0] < 0)
            {
                // With a chunk time of 5000 and a first delta of -200, the start item is stamped
                // 4800.
                startTime += latLonStream.time_delta_ms[0];
            }

            var locationItem = new LocationItem(0)
                {
                    SessionElapsedTime = startTime,
                    Accuracy = CreateAccuracy(latLonStream.start_accuracy),
                    DifferentialType = CreateDifferentialType(latLonStream.start_differential_type),
                    Distance = VariableNumberConverter.Convert(latLonStream.start_delta_distance_mm * MilliToMeters, RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrDistanceTraveled, "m"),
                    InReverse = latLonStream.start_in_reverse.GetValueOrDefault(),
                    Location = CreateLocation(latLonStream.start_elevation_mm, latLonStream.start_heading_arcdeg_scale10,
                                            latLonStream.start_longitude_arcdeg_scale1E9, latLonStream.start_latitude_arcdeg_scale1E9,
                                            latLonStream.start_vertical_accuracy_mm),
                    Speed = CreateSpeed(latLonStream.start_speed_m_per_sec_scale1E3.GetValueOrDefault())
                };

            return locationItem;
        }

        private VariableNumber CreateAccuracy(int? startAccuracy)
        {
            return VariableNumberConverter.Convert(startAccuracy.GetValueOrDefault(), RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrGPSAccuracy, "prcnt");
        }

        /// <summary>
        /// Only the first chunk can produce a start item, and every start field must be set,
        /// including the yaw rate, which is checked here but not mapped into the item.
        /// </summary>
        private bool ShouldCreateInitialItem(LatLonStream latLonStream, bool hasPreviousChunk)
        {
            return !hasPreviousChunk &&
                latLonStream.start_accuracy.HasValue &&
                latLonStream.start_delta_distance_mm.HasValue &&
                latLonStream.start_elevation_mm.HasValue &&
                latLonStream.start_heading_arcdeg_scale10.HasValue &&
                latLonStream.start_latitude_arcdeg_scale1E9.HasValue &&
                latLonStream.start_longitude_arcdeg_scale1E9.HasValue &&
                latLonStream.start_speed_m_per_sec_scale1E3.HasValue &&
                latLonStream.start_vertical_accuracy_mm.HasValue &&
                latLonStream.start_yaw_rate_arcdeg_per_sec_scale10.HasValue &&
                latLonStream.start_differential_type.HasValue &&
                latLonStream.start_in_reverse.HasValue;
        }
    }
}
