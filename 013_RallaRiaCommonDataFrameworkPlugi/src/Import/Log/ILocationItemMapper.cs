/*
 * Produces log-model LocationItem values for a GPS object that has already been mapped, drawing on
 * the card-model time-space chunks passed alongside it.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using ProtoTimeSpaceChunk = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProtoTimeSpaceChunk;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface ILocationItemMapper
    {
        IEnumerable<LocationItem> Map(GPS gps, IEnumerable<ProtoTimeSpaceChunk> timeSpaceChunks);
    }
}
