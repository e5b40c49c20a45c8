/*
 * Maps entities to framework setup entities in two ways. One copies fields through an injected
 * entity mapper. The other builds a new instance from a protobuf NamedEntity's erid, name and
 * last-modified time.
 */
using System;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public class UniqueEntityMapper
        : IUniqueEntityMapper
    {
        public const string DefaultName = "---";

        private readonly IEntityMapper _entityMapper;

        public UniqueEntityMapper()
            :this(new EntityMapper())
        {
        }

        public UniqueEntityMapper(IEntityMapper entityMapper)
        {
            _entityMapper = entityMapper;
        }

        public TTo Map<TFrom, TTo>(TFrom uniqueEntity) 
            where TFrom : CardModel.Models.UniqueEntity
            where TTo : ObjectModel.Setup.UniqueEntity, new()
        {
            // Null input throws here, unlike the NamedEntity overload, which returns null.
            if (uniqueEntity == null)
            {
                throw new ArgumentNullException("uniqueEntity");
            }
            var mappedModel = _entityMapper.Map<TFrom, TTo>(uniqueEntity);
            // Id is assigned after the entity mapper runs, so the source Id replaces whatever that
            // mapper set.
            mappedModel.Id = uniqueEntity.Id;
            return mappedModel;
        }

        public T Map<T>(NamedEntity entity) where T : ObjectModel.Setup.UniqueEntity, new()
        {
            if (entity == null)
            {
                return null;
            }

            var mappedModel = new T
            {
                Id = (!string.IsNullOrWhiteSpace(entity.erid)) ? Guid.Parse(entity.erid) : Guid.Empty,
                Name = entity.name,
                LastModified = UnixTimeConverter.Convert(entity.last_modified)
            };

            return mappedModel;
        }
    }
}
