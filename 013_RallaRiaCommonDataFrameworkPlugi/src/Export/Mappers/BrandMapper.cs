/*
 * Converts setup-model brands into card-model Brand objects. All the work is delegated to the
 * unique reference entity mapper, with a single-item overload and a list overload.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using ODM = RallaRia.CommonDataFramework.ObjectModel.Setup;
using PM = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class BrandMapper : IBrandMapper
    {
        private readonly IUniqueReferenceEntityMapper _uniqueReferenceEntityMapper;

        public BrandMapper() : this(new UniqueReferenceEntityMapper())
        {
        }

        public BrandMapper(IUniqueReferenceEntityMapper uniqueReferenceEntityMapper)
        {
            _uniqueReferenceEntityMapper = uniqueReferenceEntityMapper;
        }

        public Brand Map(ODM.Brand brand)
        {
            // A null brand maps to null without calling the entity mapper.
            return brand == null ? null : _uniqueReferenceEntityMapper.Map<ODM.Brand, Brand>(brand);
        }

        public List<Brand> Map(List<ODM.Brand> brands)
        {
            // A null list gives an empty list. A null element inside a list becomes a null entry,
            // because Select resolves to the single-brand overload.
            return brands == null ? new List<Brand>() : brands.Select(Map).ToList();
        }
    }
}
