/*
 * Turns any enumerable of card-model connections into a List of log-model Connection objects,
 * which gives callers a materialized collection.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using ProtoConnection = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProtoConnection;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IConnectionMapper
    {
        List<Connection> Map(IEnumerable<ProtoConnection> connections);
    }
}
