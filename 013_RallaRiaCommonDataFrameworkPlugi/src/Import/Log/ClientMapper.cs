/*
 * Maps a protobuf client to a setup Client by handing its entity to a UniqueEntityMapper.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public class ClientMapper : IClientMapper
    {
        private readonly UniqueEntityMapper _uniqueEntityMapper;

        public ClientMapper()
        {
            _uniqueEntityMapper = new UniqueEntityMapper();
        }

        public Client Map(CardModel.Models.Protobuf.Client client)
        {
            // A null client is not rejected here; a null entity is passed on, and the mapper
            // decides the result.
            var entity = client != null ? client.entity : null;
            var clientEntity = _uniqueEntityMapper.Map<Client>(entity);
            return clientEntity;
        }
    }
}
