/*
 * Converts setup-model product mix components, each a product plus a solution rate, into
 * card-model components. The product is cast to EpaProduct, then sent to the chemical mapper if it
 * is a Chemical and to the fertilizer mapper otherwise. The solution rate goes through
 * VariableNumberConverter. A null list gives an empty list, and a null component gives null.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Converters;
using CardModelEpaProduct = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.EpaProduct;
using ProductMixComponent = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.ProductMixComponent;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class ProductMixComponentMapper : IProductMixComponentMapper
    {
        private readonly IChemicalMapper _chemicalMapper;
        private readonly IFertilizerMapper _fertilizerMapper;

        public ProductMixComponentMapper()
            : this(new ChemicalMapper(), new FertilizerMapper())
        {
        }

        public ProductMixComponentMapper(IChemicalMapper chemicalMapper, IFertilizerMapper fertilizerMapper)
        {
            _chemicalMapper = chemicalMapper;
            _fertilizerMapper = fertilizerMapper;
        }

        public ProductMixComponent Map(RallaRia.CommonDataFramework.ObjectModel.Setup.ProductMixComponent productMixComponent)
        {
            if (productMixComponent == null)
            {
                return null;
            }

            // The explicit cast throws InvalidCastException when the component's product is not an
            // EpaProduct. A null product passes the cast as null.
            return new ProductMixComponent
            {
                Product = MapProduct((EpaProduct)productMixComponent.Product),
                SolutionRate = VariableNumberConverter.Convert(productMixComponent.SolutionRate)
            };
        }

        private CardModelEpaProduct MapProduct(RallaRia.CommonDataFramework.ObjectModel.Setup.EpaProduct product)
        {
            if (product is Chemical)
            {
                return _chemicalMapper.Map(product as Chemical);
            }

            // Every non-Chemical reaches the fertilizer mapper, including a null product or an
            // EpaProduct that is not a Fertilizer; in those cases the as cast hands the mapper
            // null.
            return _fertilizerMapper.Map(product as Fertilizer);
        }

        public List<CardModel.Models.ProductMixComponent> Map(List<RallaRia.CommonDataFramework.ObjectModel.Setup.ProductMixComponent> productMixComponents)
        {
            if (productMixComponents == null)
            {
                return new List<CardModel.Models.ProductMixComponent>();
            }

            return productMixComponents.Select(Map).ToList();
        }
    }
}
