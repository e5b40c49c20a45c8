/*
 * Converts setup product types into card-model product types, one at a time or as a list. The
 * single-item Map returns null for null input. Otherwise it hands the object to the injected
 * unique-reference-entity mapper, which fills in the base entity fields. The list overload runs
 * each element through that same method.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    using System.Collections.Generic;
    using System.Linq;
    using ProductType = Setup.ProductType;

    public class ProductTypeMapper : IProductTypeMapper
    {
        private readonly IUniqueReferenceEntityMapper _uniqueReferenceEntityMapper;

        /// <summary>
        /// The parameterless constructor wires in a default UniqueReferenceEntityMapper; the other
        /// constructor lets callers pass in a different one.
        /// </summary>
        public ProductTypeMapper() : this(new UniqueReferenceEntityMapper()) { }

        public ProductTypeMapper(IUniqueReferenceEntityMapper uniqueReferenceEntityMapper)
        {
            _uniqueReferenceEntityMapper = uniqueReferenceEntityMapper;
        }

        public RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.ProductType Map(ProductType productType)
        {
            if (productType == null)
                return null;

            return _uniqueReferenceEntityMapper.Map<ProductType, RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.ProductType>(productType);
        }

        public List<RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.ProductType> Map(List<ProductType> productTypes)
        {
            // A null list yields an empty list rather than null. Null elements become null
            // entries, so the output keeps the input's length and order.
            if (productTypes == null)
                return new List<RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.ProductType>();

            return productTypes.Select(Map).ToList();
        }
    }
}
