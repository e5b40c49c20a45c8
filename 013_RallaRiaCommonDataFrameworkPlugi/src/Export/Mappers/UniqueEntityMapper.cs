/*
 * The base step of the mapping chain for unique entities. It rejects null with
 * ArgumentNullException, lets the injected entity mapper create and fill the card-model object,
 * then copies the Id onto it. UniqueReferenceEntityMapper and the other mappers above call this
 * first and then set further fields on the object it returns.
 */
using System;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    using UniqueEntity = Setup.UniqueEntity;

    public class UniqueEntityMapper : IUniqueEntityMapper
    {
        private readonly IEntityMapper _entityMapper;

        public UniqueEntityMapper() : this(new EntityMapper()) { }

        public UniqueEntityMapper(IEntityMapper entityMapper)
        {
            _entityMapper = entityMapper;
        }

        public TTo Map<TFrom, TTo>(TFrom uniqueEntity)
            where TFrom : UniqueEntity
            where TTo : CardModel.Models.UniqueEntity, new()
        {
            if (uniqueEntity == null)
                throw new ArgumentNullException(nameof(uniqueEntity));

            var cardModelUniqueEntity = _entityMapper.Map<TFrom, TTo>(uniqueEntity);

            cardModelUniqueEntity.Id = uniqueEntity.Id;

            return cardModelUniqueEntity;
        }
    }
}
