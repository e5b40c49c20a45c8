/*
 * Maps a protobuf farm's entity to an object model farm and attaches the client mapped from the
 * protobuf client.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    using ObjectModel.Setup;
    using CardModel.Models.Protobuf;

    public class FarmMapper : IFarmMapper
    {
        private readonly IClientMapper _clientMapper;
        private readonly UniqueEntityMapper _uniqueEntityMapper;

        public FarmMapper()
            : this(new ClientMapper())
        {
        }

        public FarmMapper(IClientMapper clientMapper)
        {
            _clientMapper = clientMapper;
            _uniqueEntityMapper = new UniqueEntityMapper();
        }

        public ObjectModel.Setup.Farm Map(CardModel.Models.Protobuf.Farm farm, CardModel.Models.Protobuf.Client client)
        {
            // A null farm passes a null entity on to the unique entity mapper instead of failing
            // here.
            var farmEntity = farm?.entity;
            var farmResult = _uniqueEntityMapper.Map<ObjectModel.Setup.Farm>(farmEntity);

            // If no farm is produced, the client is not mapped at all.
            if (farmResult == null)
            {
                return null;
            }

            farmResult.Client = _clientMapper.Map(client);

            return farmResult;
        }
    }
}
