/*
 * Converts card-model GPS records into log-model GPS objects. The stream factory's CreateGpsStream
 * takes a log-model GPS.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using ProtoGPS = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProtoGPS;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IGpsMapper
    {
        List<GPS> Map(IEnumerable<ProtoGPS> gps, IStreamFactory streamFactory);
    }
}
