/*
 * Maps a protobuf field's entity to an object model field, then attaches its farm. When there is
 * no farm, it attaches the client directly instead.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    using ObjectModel.Setup;
    using CardModel.Models.Protobuf;

    public class FieldMapper : IFieldMapper
    {
        private readonly IFarmMapper _farmMapper;
        private readonly IClientMapper _clientMapper;
        private readonly UniqueEntityMapper _uniqueEntityMapper;

        public FieldMapper()
            : this(new FarmMapper(), new ClientMapper())
        {
        }

        public FieldMapper(IFarmMapper farmMapper, IClientMapper clientMapper)
        {
            _farmMapper = farmMapper;
            _clientMapper = clientMapper;
            _uniqueEntityMapper = new UniqueEntityMapper();
        }

        public ObjectModel.Setup.Field Map(CardModel.Models.Protobuf.Field field, CardModel.Models.Protobuf.Farm farm, CardModel.Models.Protobuf.Client client)
        {
            var fieldEntity = field?.entity;
            var fieldResult = _uniqueEntityMapper.Map<ObjectModel.Setup.Field>(fieldEntity);

            if (fieldResult == null)
            {
                return null;
            }

            // The default FarmMapper attaches the client to the farm, so in the usual case the
            // client is reached through the field's farm.
            fieldResult.Farm = _farmMapper.Map(farm, client);

            // Without a protobuf farm the client would otherwise be lost, so it is placed on the
            // field itself.
            if (farm == null)
            {
                fieldResult.Client = _clientMapper.Map(client);
            }

            return fieldResult;
        }
    }
}
