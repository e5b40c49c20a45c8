/*
 * Turns protobuf connections into log Connection objects, copying each id and converting the
 * connection offset through an injectable offset mapper.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public class ConnectionMapper : IConnectionMapper
    {
        private readonly IOffsetMapper _offsetMapper;

        public ConnectionMapper() : this(
            new OffsetMapper()
        )
        {
        }

        public ConnectionMapper(IOffsetMapper offsetMapper)
        {
            _offsetMapper = offsetMapper;
        }

        public List<Connection> Map(IEnumerable<ProtoConnection> connections)
        {
            // A null sequence gives an empty list. Otherwise there is one Connection per input, in
            // input order, built eagerly by ToList.
            return connections == null ? new List<Connection>() : connections.Select(Map).ToList();
        }

        private Connection Map(ProtoConnection connection)
        {
            return new Connection
            {
                Id = connection.connection_id,
                ConnectionOffset = _offsetMapper.Map(connection.connection_offset_mm)
            };
        }
    }
}
