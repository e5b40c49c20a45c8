/*
 * Converts card-model ranks into log-model Rank objects. It takes the working elements already
 * mapped and a stream factory whose CreateRankStream takes a log-model Rank.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using ProtoRank = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProtoRank;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IRankMapper
    {
        List<Rank> Map(IEnumerable<ProtoRank> ranks, List<WorkingElement> workingElements, IStreamFactory streamFactory);
    }
}
