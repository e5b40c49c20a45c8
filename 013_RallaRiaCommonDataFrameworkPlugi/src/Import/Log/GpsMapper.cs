/*
 * Converts protobuf GPS records into object-model GPS objects, mapping each offset through the
 * injected offset mapper and attaching a GPS stream from the supplied factory.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public class GpsMapper : IGpsMapper
    {
        private readonly IOffsetMapper _offsetMapper;

        public GpsMapper():this(new OffsetMapper())
        {}

        public GpsMapper(IOffsetMapper offsetMapper)
        {
            _offsetMapper = offsetMapper;
        }

        public List<GPS> Map(
            IEnumerable<ProtoGPS> gps,
            IStreamFactory streamFactory)
        {
            // A null input gives an empty list, so callers never get null back.
            if (gps == null)
                return new List<GPS>();

            return gps.Select(protoGps => Map(protoGps, streamFactory)).ToList();
        }

        private GPS Map(ProtoGPS protoGps, IStreamFactory streamFactory)
        {
            var gps = new GPS
            {
                Id = protoGps.id,
                GpsOffset = _offsetMapper.Map(protoGps.gps_offset)
            };

            // The factory is called with the finished GPS object, so the stream is built last. Id
            // and GpsOffset are already set when the factory sees it.
            gps.Stream = streamFactory.CreateGpsStream(gps);

            return gps;
        }
    }
}
