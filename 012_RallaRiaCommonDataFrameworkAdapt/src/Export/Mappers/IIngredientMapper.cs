/*
 * Declares the export contract that turns one ProductDetails entry into an ADAPT Ingredient, with
 * the Catalog passed as the first argument.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using CDFP = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IIngredientMapper
    {
        Ingredient Map(Catalog catalog, CDFP.ProductDetails productDetails);
    }
}
