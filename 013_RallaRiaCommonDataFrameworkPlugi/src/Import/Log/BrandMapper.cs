/*
 * Converts a card-model brand to the setup Brand by delegating to a unique-reference entity
 * mapper; the parameterless constructor supplies a default mapper.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public class BrandMapper : IBrandMapper
    {
        private readonly IUniqueReferenceEntityMapper _uniqueReferenceEntityMapper;

        public BrandMapper() : this(
            new UniqueReferenceEntityMapper()
        )
        {
        }

        public BrandMapper(
            IUniqueReferenceEntityMapper uniqueReferenceEntityMapper
        )
        {
            _uniqueReferenceEntityMapper = uniqueReferenceEntityMapper;
        }

        public Brand Map(CardModel.Models.Brand brand)
        {
            // A null brand returns null without calling the inner mapper; otherwise the generic
            // mapper performs the whole conversion.
            return brand == null ?
                null :
                _uniqueReferenceEntityMapper.Map<CardModel.Models.Brand, Brand>(brand);
        }
    }
}
