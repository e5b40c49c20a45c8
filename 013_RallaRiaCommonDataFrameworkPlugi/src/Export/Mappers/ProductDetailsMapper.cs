/*
 * Converts lists of setup-model product details into card-model ones. The injected unique entity
 * mapper creates each result with its shared fields, and the value and type are then converted and
 * set on it. Only the list Map is public, and a null list yields an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Converters;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class ProductDetailsMapper : IProductDetailsMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;

        public ProductDetailsMapper()
            : this(new UniqueEntityMapper())
        {
        }

        public ProductDetailsMapper(IUniqueEntityMapper uniqueEntityMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
        }

        public List<CardModel.Models.ProductDetails> Map(List<ObjectModel.Setup.ProductDetails> productDetails)
        {
            if (productDetails == null)
            {
                return new List<ProductDetails>();
            }

            return productDetails.Select(Map).ToList();
        }

        private ProductDetails Map(ObjectModel.Setup.ProductDetails productDetails)
        {
            // Elements are not null-checked, so each must be non-null, because Value and Type are
            // read from it after the base mapping.
            var myProductDetails = _uniqueEntityMapper.Map<ObjectModel.Setup.ProductDetails, ProductDetails>(productDetails);
            myProductDetails.Value = VariableNumberConverter.Convert(productDetails.Value);
            myProductDetails.Type = DefinedTypeValueConverter.Convert(productDetails.Type);

            return myProductDetails;
        }
    }
}
