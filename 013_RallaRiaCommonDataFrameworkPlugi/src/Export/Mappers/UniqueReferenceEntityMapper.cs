using System;
using RallaRia.CommonDataFramework.AssemblyInformation;
using UniqueReferenceEntity = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.UniqueReferenceEntity;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    using UniqueRefEntity = Setup.UniqueReferenceEntity;

    /// <summary>
    /// Generic mapper for entities
    /// that have <see cref="Setup.UniqueReferenceEntity.Id"/> and
    /// <see cref="Setup.UniqueReferenceEntity.ReferenceId"/> properties.
    /// </summary>
    public interface IUniqueReferenceEntityMapper
    {
        /// <summary>
        /// Maps a CommonDataFramework unique reference entity to an ADAPT UniqueReferenceEntity.
        /// </summary>
        /// <typeparam name="TFrom">The expected (source) type of the <paramref name="uniqueReferenceEntity"/>.</typeparam>
        /// <typeparam name="TTo">The expected (target) type to which the <see cref="UniqueReferenceEntity"/> should be mapped into.</typeparam>
        /// <param name="uniqueReferenceEntity">The <see cref="Setup.UniqueReferenceEntity"/> to be mapped.</param>
        /// <returns>The mapped UniqueReferenceEntity.</returns>
        TTo Map<TFrom, TTo>(TFrom uniqueReferenceEntity)
            where TFrom : UniqueRefEntity
            where TTo : UniqueReferenceEntity, new();
    }

    /// <summary>
    /// Adds ReferenceId on top of the unique-entity mapping. Both levels throw on null input, so
    /// nullable callers check before calling.
    /// </summary>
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

            var result = _uniqueEntityMapper.Map<TFrom, TTo>(uniqueReferenceEntity);

            // Copied after the base mapping has set Id, so the target ends with both the source Id
            // and the source ReferenceId.
            result.ReferenceId = uniqueReferenceEntity.ReferenceId;

            return result;
        }
    }
}
