/*
 * Turns ADAPT product components into ProductDetails. Each entry is named from the catalog
 * ingredient whose reference id equals the component's IngredientId, and its quantity is mapped
 * through the variable number mapper.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class ProductDetailMapper : IProductDetailMapper
    {
        private readonly IVariableNumberMapper _variableNumberMapper;

        public ProductDetailMapper() : this(new VariableNumberMapper())
        {
        }

        public ProductDetailMapper(IVariableNumberMapper variableNumberMapper)
        {
            _variableNumberMapper = variableNumberMapper;
        }

        public List<ProductDetails> Map(List<ProductComponent> productComponents, Catalog catalog)
        {
            // A null list gives an empty list, whereas the mix component mapper returns null for
            // the same input.
            if (productComponents == null) { return new List<ProductDetails>(); }

            return productComponents.Select(x => Map(x, catalog)).ToList();
        }

        private ProductDetails Map(ProductComponent productComponent, Catalog catalog)
        {
            // SingleOrDefault throws on duplicate ingredient ids. A missing ingredient still
            // yields an entry, with Guid.Empty as id and an empty name. Every entry is marked
            // active and dated today.
            var ingredient = catalog.Ingredients.SingleOrDefault(x => x.Id.ReferenceId == productComponent.IngredientId);

            var variety = new ProductDetails
            {
                Id     = ingredient?.Id.FindRallaRiaId() ?? System.Guid.Empty,
                Active = true,
                LastModified = System.DateTime.Today,
                Name   = ingredient?.Description ?? string.Empty,
                Value  = _variableNumberMapper.Map(productComponent.Quantity)
            };

            return variety;
        }
    }
}
