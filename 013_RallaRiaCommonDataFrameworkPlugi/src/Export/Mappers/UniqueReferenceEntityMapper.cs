/*
 * Maps setup unique reference entities by running them through the injected unique-entity mapper,
 * which supplies the object and its Id, then copying ReferenceId on top. Null input throws
 * ArgumentNullException here, before the inner mapper is reached.
 */
using System;
using UniqueReferenceEntity = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.UniqueReferenceEntity;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    using UniqueRefEntity = Setup.UniqueReferenceEntity;

    public class UniqueReferenceEntityMapper : IUniqueReferenceEntityMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;

        public UniqueReferenceEntityMapper() : this(new UniqueEntityMapper()) { }

        public UniqueReferenceEntityMapper(IUniqueEntityMapper uniqueEntityMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
        }

        public TTo Map<TFrom, TTo>(TFrom uniqueReferenceEntity)
            where TFrom : UniqueRefEntity
            where TTo : UniqueReferenceEntity, new()
        {
            if (uniqueReferenceEntity == null)
                throw new ArgumentNullException(nameof(uniqueReferenceEntity));

            // ReferenceId is assigned after the base mapping, so the source's value wins over
            // anything the inner mapper may have set.
            var result = _uniqueEntityMapper.Map<TFrom, TTo>(uniqueReferenceEntity);

            result.ReferenceId = uniqueReferenceEntity.ReferenceId;

            return result;
        }
    }
}
