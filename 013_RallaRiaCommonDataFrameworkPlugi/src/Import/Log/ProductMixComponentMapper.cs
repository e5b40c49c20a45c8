/*
 * Turns card-model product-mix components into setup-model components. Each component's product is
 * resolved through the product mapper, which may append new fertilizers or chemicals to the setup
 * model, and its solution rate is converted.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Converters;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public class ProductMixComponentMapper : IProductMixComponentMapper
    {
        private readonly IProductMapper m_productMapper;

        public ProductMixComponentMapper()
            : this(new ProductMapper())
        {
        }

        public ProductMixComponentMapper(IProductMapper productMapper)
        {
            m_productMapper = productMapper;
        }

        /// <summary>
        /// Keeps the input's count and order; null entries become null components.
        /// </summary>
        public List<ProductMixComponent> Map(List<CardModel.Models.ProductMixComponent> productMixComponents, SetupModel setupModel)
        {
            return productMixComponents.Select(x => Map(x, setupModel)).ToList();
        }

        public ProductMixComponent Map(CardModel.Models.ProductMixComponent productMixComponent, SetupModel setupModel)
        {
            // A null component maps to null instead of failing, so list mapping keeps its
            // positions.
            if (productMixComponent == null)
            {
                return null;
            }

            var product = MapProduct(productMixComponent, setupModel);

            return new ProductMixComponent
            {
                Product = product,
                SolutionRate = VariableNumberConverter.Convert(productMixComponent.SolutionRate),
            };
        }

        /// <summary>
        /// Dispatches on the runtime type of the source product to the matching find-or-create
        /// overload. Fertilizer is tested before Chemical, and any other type, or a null product,
        /// yields null.
        /// </summary>
        private EpaProduct MapProduct(CardModel.Models.ProductMixComponent productMixComponent, SetupModel setupModel)
        {
            EpaProduct product;

            if (productMixComponent.Product is CardModel.Models.Fertilizer)
            {
                product = m_productMapper.Map(productMixComponent.Product as CardModel.Models.Fertilizer, setupModel);
            }
            else if (productMixComponent.Product is CardModel.Models.Chemical)
            {
                product = m_productMapper.Map(productMixComponent.Product as CardModel.Models.Chemical, setupModel);
            }
            else
            {
                product = null;
            }

            return product;
        }
    }
}
