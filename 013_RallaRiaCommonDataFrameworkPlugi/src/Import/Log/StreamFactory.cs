/*
 * Builds the four kinds of log data stream (rank, state, location and value), each carrying the
 * source object's id and a deferred sequence of data items. The items come from per-kind mappers
 * that all read one shared list of time-space chunks. That list is made from the supplied
 * enumerable the first time any stream's items are enumerated, and is reused after that. As a
 * result, the source is enumerated at most once per factory, and creating a stream reads no chunks
 * at all.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using ValueStream = RallaRia.CommonDataFramework.ObjectModel.Log.ValueStream;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public class StreamFactory
        :IStreamFactory
    {
        /// <summary>
        /// The source as given, read only through LoadTimeSpaceChunks.
        /// </summary>
        private readonly IEnumerable<ProtoTimeSpaceChunk> _timeSpaceChunks;
        /// <summary>
        /// Null until the first item enumeration. After that it is the materialized chunk list
        /// handed to every mapper.
        /// </summary>
        private List<ProtoTimeSpaceChunk> _loadedTimeSpaceChunks;

        private readonly IRankItemMapper _rankItemMapper;
        private readonly ILocationItemMapper _locationItemMapper;
        private readonly IStateItemMapper _stateItemMapper;
        private readonly IValueItemMapper _valueItemMapper;

        public StreamFactory(IEnumerable<ProtoTimeSpaceChunk> timeSpaceChunks)
            : this(timeSpaceChunks, new RankItemMapper(), new LocationItemMapper(), new StateItemMapper(), new ValueItemMapper())
        {
        }

        public StreamFactory(IEnumerable<ProtoTimeSpaceChunk> timeSpaceChunks, IRankItemMapper rankItemMapper, ILocationItemMapper locationItemMapper, IStateItemMapper stateItemMapper, IValueItemMapper valueItemMapper)
        {
            _timeSpaceChunks = timeSpaceChunks;
            _rankItemMapper = rankItemMapper;
            _locationItemMapper = locationItemMapper;
            _stateItemMapper = stateItemMapper;
            _valueItemMapper = valueItemMapper;
        }

        public RankStream CreateRankStream(Rank rank)
        {
            // DataItems is an iterator, so the rank mapper runs each time the items are
            // enumerated, not when the stream is created.
            return new RankStream
            {
                Id = (uint)rank.Id,
                DataItems = MapRankItems(rank)
            };
        }

        public StateStream CreateStateStream(ConsolidatedWorkingState workingState)
        {
            return new StateStream
            {
                Id = (uint)workingState.Id,
                DataItems = MapStateItems(workingState)
            };
        }

        public LocationStream CreateGpsStream(GPS gps)
        {
            return new LocationStream
            {
                Id = (uint)gps.Id,
                DataItems = MapLocationItems(gps)
            };
        }

        /// <summary>
        /// Of the reference data context, only the variety, fertilizer, chemical and product mix
        /// lists are passed on, together with the crop input id entries.
        /// </summary>
        public ValueStream CreateValueStream(WorkingData workingData, ReferenceDataContext referenceDataContext, List<CropInputIDMapEntry> cropInputIdMapEntries)
        {
            return new ValueStream
            {
                Id = (uint)workingData.Id,
                DataItems = MapValueItems(workingData, referenceDataContext, cropInputIdMapEntries)
            };
        }

        /// <summary>
        /// Calling LoadTimeSpaceChunks inside the iterator puts off reading the chunks until
        /// DataItems is first enumerated.
        /// </summary>
        private IEnumerable<ValueItem> MapValueItems(WorkingData workingData, ReferenceDataContext referenceDataContext, List<CropInputIDMapEntry> cropInputIdMapEntries)
        {
            LoadTimeSpaceChunks();
            foreach (var valueItem in _valueItemMapper.Map(workingData, _loadedTimeSpaceChunks, referenceDataContext.variety, referenceDataContext.fertilizer, referenceDataContext.chemical, referenceDataContext.product_mix, cropInputIdMapEntries))
            {
                yield return valueItem;
            }
        }

        private IEnumerable<RankItem> MapRankItems(Rank rank)
        {
            LoadTimeSpaceChunks();
            foreach (var rankItem in _rankItemMapper.Map(rank, _loadedTimeSpaceChunks))
            {
                yield return rankItem;
            }
        }

        private IEnumerable<StateItem> MapStateItems(ConsolidatedWorkingState workingState)
        {
            LoadTimeSpaceChunks();
            foreach (var stateItem in _stateItemMapper.Map(workingState, _loadedTimeSpaceChunks))
            {
                yield return stateItem;
            }
        }
        
        private IEnumerable<LocationItem> MapLocationItems(GPS gps)
        {
            LoadTimeSpaceChunks();
            foreach (var locationItem in _locationItemMapper.Map(gps, _loadedTimeSpaceChunks))
            {
                yield return locationItem;
            }
        }

        /// <summary>
        /// ToList copies the chunk sequence once. Items the source enumerable would yield later are
        /// not seen by any stream from this factory.
        /// </summary>
        private void LoadTimeSpaceChunks()
        {
            if (_loadedTimeSpaceChunks == null)
            {
                _loadedTimeSpaceChunks = _timeSpaceChunks.ToList();
            }
        }
    }
}
