/*
 * Converts setup-model product mixes into card-model ones. The injected unique entity mapper
 * creates each result with its shared fields. The lock flag, material classification and solution
 * rate are set directly, and the carrier and component list go to the product mix component
 * mapper, which resolves each component's product as a chemical or a fertilizer.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Converters;
using ProductMix = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.ProductMix;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class ProductMixMapper : IProductMixMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;
        private readonly IProductMixComponentMapper _productMixComponentMapper;

        public ProductMixMapper()
            : this(new UniqueEntityMapper(), new ProductMixComponentMapper())
        {
        }

        public ProductMixMapper(IUniqueEntityMapper uniqueEntityMapper, IProductMixComponentMapper productMixComponentMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
            _productMixComponentMapper = productMixComponentMapper;
        }

        public List<ProductMix> Map(List<RallaRia.CommonDataFramework.ObjectModel.Setup.ProductMix> productMixes)
        {
            if (productMixes == null)
            {
                // A null list yields an empty list, and null elements become null entries through
                // the single-item Map.
                return new List<ProductMix>();
            }

            return productMixes.Select(Map).ToList();
        }

        public ProductMix Map(RallaRia.CommonDataFramework.ObjectModel.Setup.ProductMix productMix)
        {
            if (productMix == null)
            {
                return null;
            }

            var cardProductMix = _uniqueEntityMapper.Map<RallaRia.CommonDataFramework.ObjectModel.Setup.ProductMix, ProductMix>(productMix);
            cardProductMix.IsLocked = productMix.IsLocked;
            // The converter returns a nullable value; when it has no value, the classification
            // falls back to MaterialClassification.None instead of being left unset.
            cardProductMix.MaterialClassification = MaterialClassificationConverter.Convert(productMix.MaterialClassification).GetValueOrDefault(CardModel.Models.MaterialClassification.None);
            cardProductMix.SolutionRate = VariableNumberConverter.Convert(productMix.SolutionRate);
            // Carrier uses the single-component overload, so a null carrier stays null. Components
            // uses the list overload, so a null list becomes an empty one.
            cardProductMix.Carrier = _productMixComponentMapper.Map(productMix.Carrier);
            cardProductMix.Components = _productMixComponentMapper.Map(productMix.Components);
            return cardProductMix;
        }
    }
}
