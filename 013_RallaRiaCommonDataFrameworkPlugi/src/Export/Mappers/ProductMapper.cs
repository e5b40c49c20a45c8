/*
 * Builds any card-model product type from any setup-model product type through generic parameters.
 * The injected unique reference entity mapper creates the TTo instance and copies the shared
 * reference fields. Brand and product details are then added by their own mappers.
 */
using System;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class ProductMapper : IProductMapper
    {
        private readonly IUniqueReferenceEntityMapper _uniqueReferenceEntityMapper;
        private readonly IBrandMapper _brandMapper;
        private readonly IProductDetailsMapper _productDetailsMapper;

        public ProductMapper()
            : this(new UniqueReferenceEntityMapper(), new BrandMapper(), new ProductDetailsMapper())
        {
        }

        public ProductMapper(IUniqueReferenceEntityMapper uniqueReferenceEntityMapper, IBrandMapper brandMapper, IProductDetailsMapper productDetailsMapper)
        {
            _uniqueReferenceEntityMapper = uniqueReferenceEntityMapper;
            _brandMapper = brandMapper;
            _productDetailsMapper = productDetailsMapper;
        }

        public TTo Map<TFrom, TTo>(TFrom product)
            where TFrom : ObjectModel.Setup.Product
            where TTo : CardModel.Models.Product, new()
        {
            // Unlike the sibling mappers, which return null for null input, this method throws
            // ArgumentNullException for a null product.
            if (product == null)
            {
                throw new ArgumentNullException("product");
            }

            var cardProduct = _uniqueReferenceEntityMapper.Map<TFrom, TTo>(product);
            cardProduct.Brand = _brandMapper.Map(product.Brand);
            // With the default ProductDetailsMapper, null details become an empty list.
            cardProduct.ProductDetails = _productDetailsMapper.Map(product.ProductDetails);
            return cardProduct;
        }
    }
}
