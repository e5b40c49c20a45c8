/*
 * Maps ADAPT product components to mix components. For each component it finds the catalog product
 * whose reference id equals the component's IngredientId and hands it to the chemical or
 * fertilizer mapper according to its type. The component quantity becomes the solution rate. The
 * isCarrier flag is passed through, so a mix's carrier goes through the same path as its other
 * components.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using CropProtectionProduct = AgGateway.ADAPT.ApplicationDataModel.Products.CropProtectionProduct;
using FertilizerProduct = AgGateway.ADAPT.ApplicationDataModel.Products.FertilizerProduct;
using ProductMixComponent = RallaRia.CommonDataFramework.ObjectModel.Setup.ProductMixComponent;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class ProductMixComponentMapper : IProductMixComponentMapper
    {
        private readonly IVariableNumberMapper _variableNumberMapper;
        private readonly IChemicalMapper _chemicalMapper;
        private readonly IFertilizerMapper _fertilizerMapper;

        public ProductMixComponentMapper() : this(new VariableNumberMapper(), new ChemicalMapper(), new FertilizerMapper())
        {
        }

        public ProductMixComponentMapper(IVariableNumberMapper variableNumberMapper, IChemicalMapper chemicalMapper, IFertilizerMapper fertilizerMapper)
        {
            _variableNumberMapper = variableNumberMapper;
            _chemicalMapper       = chemicalMapper;
            _fertilizerMapper     = fertilizerMapper;
        }

        public List<ProductMixComponent> Map(Catalog catalog, List<ProductComponent> productComponents)
        {
            // Null input gives null. Within the list, components whose product cannot be mapped
            // come back as null items rather than being removed.
            if (productComponents == null) { return null; }

            return productComponents.Select(x => Map(catalog, x)).ToList();
        }

        /// <summary>
        /// Returns null when the component is null, when the catalog has no product list, or when
        /// no crop protection or fertilizer product matches.
        /// </summary>
        public ProductMixComponent Map(Catalog catalog, ProductComponent productComponent, bool isCarrier = false)
        {
            if (productComponent == null) { return null; }

            // SingleOrDefault throws if several catalog products share the ingredient id.
            var matchingProduct = catalog.Products?.SingleOrDefault(x => x.Id.ReferenceId == productComponent.IngredientId);
            var attemptedProduct = catalog.Products?.SingleOrDefault(x => x.Id.ReferenceId == productComponent.IngredientId);

            if (matchingProduct == null) { matchingProduct = attemptedProduct; }

            var productComponentMap = new ProductMixComponent
            {
                SolutionRate = _variableNumberMapper.Map(productComponent.Quantity),
                Product      = GetRelatedProduct(catalog, matchingProduct, isCarrier)
            };

            if (productComponentMap.Product != null) { return productComponentMap; }
            return null;
        }

        /// <summary>
        /// Any other product type, or a null product, yields null, which makes Map discard the
        /// whole component.
        /// </summary>
        private ObjectModel.Setup.EpaProduct GetRelatedProduct(Catalog catalog, Product matchingProduct, bool isCarrier)
        {
            if (matchingProduct is CropProtectionProduct) { return _chemicalMapper.Map(catalog, matchingProduct, isCarrier); }

            if (matchingProduct is FertilizerProduct) { return _fertilizerMapper.Map(catalog, matchingProduct, isCarrier); }

            return null;
        }
    }
}
