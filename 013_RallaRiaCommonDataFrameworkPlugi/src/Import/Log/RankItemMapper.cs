/*
 * Turns a rank's recorded positions into a lazy sequence of RankItems, each with left, right and
 * center points, heading, distance from the prior center and, when available, elevation. Map walks
 * the time-space chunks in order, and for each chunk MapRankItemsForChunk decodes the streams
 * blob, finds the lat/lon stream and the rank-location streams belonging to the rank.
 * MapRankItemsForLatLongStreamPair then integrates each stream's time and coordinate deltas into
 * absolute samples. The previous center and whether a chunk was already seen are threaded through
 * all three levels, so distances chain across streams and chunks and only the first chunk can emit
 * an initial item. Nothing runs until the result is enumerated.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    using System.Collections.Generic;
    using System.Linq;
    using CardModel.Models.Protobuf;
    using CardModel.Serializers;
    using Converters;
    using Extensions;
    using ObjectModel.Log;
    using Representation.RepresentationSystem;
    using Spatial;
    using Point = ObjectModel.Setup.Point;

    public class RankItemMapper : IRankItemMapper
    {
        /// <summary>
        /// Scale factor for the 1E9-scaled arc-degree deltas: a delta of 1500000000 times this
        /// gives 1.5 degrees.
        /// </summary>
        public const double ReverseIe9 = 1.0/1000000000;

        private readonly ICenterPointCalculator _centerPointCalculator;
        private readonly IHeadingCalculator _headingCalculator;
        private readonly IDistanceCalculator _distanceCalculator;

        public RankItemMapper() :this(new CenterPointCalculator(), new HeadingCalculator(), new DistanceCalculator())
        {
        }

        public RankItemMapper(ICenterPointCalculator centerPointCalculator, IHeadingCalculator headingCalculator, IDistanceCalculator distanceCalculator)
        {
            _centerPointCalculator = centerPointCalculator;
            _headingCalculator = headingCalculator;
            _distanceCalculator = distanceCalculator;
        }

        public IEnumerable<RankItem> Map(Rank rank, IEnumerable<ProtoTimeSpaceChunk> timeSpaceChunks)
        {
            // hasPreviousChunk turns true after the first chunk even if that chunk produced no
            // items, so an initial item can come only from the first chunk in the sequence.
            var hasPreviousChunk = false;
            Point previousCenter = null;

            foreach (var chunk in timeSpaceChunks)
            {
                foreach (var rankItem in MapRankItemsForChunk(rank.Id, chunk, hasPreviousChunk, previousCenter))
                {
                    yield return rankItem;
                    // The callee receives previousCenter by value, so it is refreshed here from
                    // each yielded item; the next chunk's first distance is then measured from the
                    // last center emitted.
                    previousCenter = rankItem.Center;
                }
                hasPreviousChunk = true;
            }
        }

        private IEnumerable<RankItem> MapRankItemsForChunk(long rankId, ProtoTimeSpaceChunk timeSpaceChunk, bool hasPreviousChunk, Point previousCenter)
        {
            // A chunk with no blob contributes no items, but Map still counts it as a seen chunk.
            if (timeSpaceChunk.streams_blob == null || timeSpaceChunk.streams_blob.Length < 0)
            {
                yield break;
            }

            var blob = ProtobufSerializer.Deserialize<ProtoStreamsBlob>(timeSpaceChunk.streams_blob);
            // The lat/lon stream is looked up once per chunk and supplies elevation for every rank
            // stream in it; without it, items carry no elevation. Stream types, ids and byte
            // arrays are parallel lists read with the same index.
            var latlonStreamIndex = blob.stream_type.IndexOf(E_STREAM_TYPE.ES_LAT_LON_STREAM);
            var latLonStream = latlonStreamIndex == -1
                ? null
                : ProtobufSerializer.Deserialize<LatLonStream>(blob.data_byte_array[latlonStreamIndex]);

            for (var i = 0; i < blob.stream_id.Count; i++)
            {
                // Only rank-location streams whose id matches the rank are decoded; a chunk may
                // hold several, and each is mapped in list order.
                if (blob.stream_id[i] != rankId || blob.stream_type[i] != E_STREAM_TYPE.ES_RANK_LOCATION_STREAM)
                {
                    continue;
                }

                var protoStream = ProtobufSerializer.Deserialize<LatLonPairStream>(blob.data_byte_array[i]);

                foreach (var rankItem in MapRankItemsForLatLongStreamPair(timeSpaceChunk, hasPreviousChunk, protoStream, previousCenter, latLonStream))
                {
                    yield return rankItem;
                    // As in Map, the pair mapper's own previousCenter updates are not visible
                    // here, so the next matching stream continues from this item's center.
                    previousCenter = rankItem.Center;
                }
            }
        }

        private IEnumerable<RankItem> MapRankItemsForLatLongStreamPair(ProtoTimeSpaceChunk timeSpaceChunk, bool hasPreviousChunk, LatLonPairStream latLonPairStream, Point previousCenter, LatLonStream latLonStream)
        {
            // Each sample's time is the chunk's offset from session start plus the running sum of
            // deltas: with offset 5000 and deltas 100, 100 the samples fall at 5100 and 5200.
            // Coordinates likewise start from the stream's start values and add each scaled delta.
            long cumulativeTime = timeSpaceChunk.delta_time_from_session_start.GetValueOrDefault();
            var cumulativeLeftLatitude = latLonPairStream.GetActualStartLeftLatitude();
            var cumulativeLeftLongitude = latLonPairStream.GetActualStartLeftLongitude();
            var cumulativeRightLatitude = latLonPairStream.GetActualStartRightLatitude();
            var cumulativeRightLongitude = latLonPairStream.GetActualStartRightLongitude();

            var cumulativeElevationValue = 0.0;
            var latlonStreamIndex = 0;
            // The elevation walk keeps its own clock, starting at the lat/lon stream's
            // last_sample_time or 0, and its own index. Both carry across all samples of this
            // stream, so the walk only moves forward.
            var cumulativeLatLonStreamTime = 0;

            if (latLonStream != null)
            {
                cumulativeElevationValue = latLonStream.start_elevation_mm.HasValue ? latLonStream.start_elevation_mm.Value : 0.0;
                if (latLonStream.last_sample_time != null)
                {
                    cumulativeLatLonStreamTime += System.Convert.ToInt32(latLonStream.last_sample_time.Value);
                }
            }
            
            if (ShouldCreateInitialItem(latLonPairStream, hasPreviousChunk))
            {
                // A negative first time delta moves the initial item's time earlier, which
                // CreateInitialRankItem does; the samples below, and the lat/lon stream's
                // elevation steps, keep their own times.
                var item = CreateInitialRankItem(timeSpaceChunk, latLonPairStream, latLonStream);
                yield return item;
                previousCenter = item.Center;
            }

           
            for (var i = 0; i < latLonPairStream.time_delta_ms.Count; i++)
            {
                cumulativeTime += latLonPairStream.time_delta_ms[i];

                // The four coordinate delta lists are read with the time delta index, so each must
                // be at least as long as time_delta_ms.
                cumulativeLeftLatitude += latLonPairStream.latitude_left_delta_arcdeg_scale1E9[i]*ReverseIe9;
                cumulativeLeftLongitude += latLonPairStream.longitude_left_delta_arcdeg_scale1E9[i]*ReverseIe9;

                cumulativeRightLatitude += latLonPairStream.latitude_right_delta_arcdeg_scale1E9[i]*ReverseIe9;
                cumulativeRightLongitude += latLonPairStream.longitude_right_delta_arcdeg_scale1E9[i]*ReverseIe9;
                
                VariableNumber elevation = null;
                if (latLonStream != null && latLonStream.time_delta_ms.Any() && latLonStream.elevation_delta_mm.Any())
                {
                    // Advances the elevation stream until its clock reaches the sample time or the
                    // stream ends, then uses the summed elevation. With clock 0, time deltas 100,
                    // 100, elevation deltas 5, 3 and a sample at 150, both steps are taken (clock
                    // 100, then 200), giving start plus 8. Once the deltas run out, the last sum
                    // repeats.
                    while (cumulativeTime > cumulativeLatLonStreamTime && latlonStreamIndex < latLonStream.time_delta_ms.Count)
                    {
                        cumulativeLatLonStreamTime += latLonStream.time_delta_ms[latlonStreamIndex];
                        cumulativeElevationValue += latLonStream.elevation_delta_mm[latlonStreamIndex];
                        latlonStreamIndex++;
                    }

                    elevation = new VariableNumber(RepresentationInstanceList.vrElevation.DomainId, "mm", cumulativeElevationValue);
                }

                var center = _centerPointCalculator.Calculate(cumulativeLeftLatitude, cumulativeLeftLongitude, cumulativeRightLatitude, cumulativeRightLongitude);
                var heading = _headingCalculator.Calculate(cumulativeLeftLatitude, cumulativeLeftLongitude, cumulativeRightLatitude, cumulativeRightLongitude);
                // Distance is measured from the center before this sample: the initial item's, the
                // previous sample's, or the last one from an earlier stream or chunk as passed in.
                var distance = _distanceCalculator.Calculate(previousCenter, center);

                yield return new RankItem(0)
                {
                    SessionElapsedTime = (int) cumulativeTime,
                    Left = CreatePoint(cumulativeLeftLongitude, cumulativeLeftLatitude),
                    Right = CreatePoint(cumulativeRightLongitude, cumulativeRightLatitude),
                    Center = center,
                    ImplementHeading = heading,
                    Distance = distance,
                    Elevation = elevation
                };
                previousCenter = center;
            }
        }

        /// <summary>
        /// Builds the first item from the stream's start coordinates with zero distance, using the
        /// same center and heading calculators as the samples. Its elevation is the lat/lon
        /// stream's start elevation, under the same non-empty-lists condition the sample loop uses.
        /// </summary>
        private RankItem CreateInitialRankItem(ProtoTimeSpaceChunk timeSpaceChunk, LatLonPairStream protoStream, LatLonStream latlonStream)
        {
            // Starts at the chunk's offset; a negative first delta moves it earlier, to the time
            // of the first sample that follows.
            var cumulativeTime = (int) timeSpaceChunk.delta_time_from_session_start.GetValueOrDefault();
            if (protoStream.time_delta_ms.Count > 0 && protoStream.time_delta_ms[0] < 0)
            {
                // We need to account for cases where data was recorded before
                // time 0 (which is when the op context started), adjust it forward so the GIS plugin can read it
                cumulativeTime += protoStream.time_delta_ms[0];
            }

            VariableNumber elevation = null;
            if (latlonStream != null && latlonStream.time_delta_ms.Any() && latlonStream.elevation_delta_mm.Any())
            {
                var cumulativeElevationValue = latlonStream.start_elevation_mm.HasValue ? latlonStream.start_elevation_mm.Value : 0.0;
                elevation = new VariableNumber(RepresentationInstanceList.vrElevation.DomainId, "mm", cumulativeElevationValue);
            }

            return new RankItem(0)
            {
                SessionElapsedTime = cumulativeTime,
                Center = GetCenterPoint(protoStream),
                Left = CreatePoint(protoStream.GetActualStartLeftLongitude(), protoStream.GetActualStartLeftLatitude()),
                Right = CreatePoint(protoStream.GetActualStartRightLongitude(), protoStream.GetActualStartRightLatitude()),
                ImplementHeading = CalculateHeading(protoStream),
                Distance = VariableNumberConverter.Convert(0.0, RepresentationInstanceList.vrDistanceTraveled, "m"),
                Elevation = elevation
            };
        }

        /// <summary>
        /// Center of the start coordinates; the calculators take latitude before longitude, left
        /// side first.
        /// </summary>
        private Point GetCenterPoint(LatLonPairStream protoStream)
        {
            var startLatitudeLeft = protoStream.GetActualStartLeftLatitude();
            var startLongitudeLeft = protoStream.GetActualStartLeftLongitude();
            var startLatitudeRight = protoStream.GetActualStartRightLatitude();
            var startLongitudeRight = protoStream.GetActualStartRightLongitude();

            return _centerPointCalculator.Calculate(startLatitudeLeft, startLongitudeLeft, startLatitudeRight, startLongitudeRight);
        }

        /// <summary>
        /// Point is built longitude first, the reverse of the calculators' argument order.
        /// </summary>
        private static Point CreatePoint(double longitude, double latitude)
        {
            return new Point(longitude, latitude);
        }

        private VariableNumber CalculateHeading(LatLonPairStream protoStream)
        {
            var startLatitudeLeft = protoStream.GetActualStartLeftLatitude();
            var startLongitudeLeft = protoStream.GetActualStartLeftLongitude();
            var startLatitudeRight = protoStream.GetActualStartRightLatitude();
            var startLongitudeRight = protoStream.GetActualStartRightLongitude();

            return _headingCalculator.Calculate(startLatitudeLeft, startLongitudeLeft, startLatitudeRight, startLongitudeRight);
        }

        /// <summary>
        /// Every start coordinate must be present; if any one is missing, the stream yields only
        /// its delta samples and no initial item.
        /// </summary>
        private bool ShouldCreateInitialItem(LatLonPairStream latLonPairStream, bool hasPreviousChunk)
        {
            // if we are on the first chunk then this is the start of a new pair and we should create the initial item.
            return !hasPreviousChunk && latLonPairStream.start_latitude_left_arcdeg_scale1E9.HasValue &&
                   latLonPairStream.start_longitude_left_arcdeg_scale1E9.HasValue &&
                   latLonPairStream.start_latitude_right_arcdeg_scale1E9.HasValue &&
                   latLonPairStream.start_longitude_right_arcdeg_scale1E9.HasValue;
        }
    }
}
