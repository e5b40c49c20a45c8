/*
 * Defines how a list of setup-model product details becomes a list of card-model ProductDetails;
 * no overload for a single item is declared.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using CDFProductDetails = RallaRia.CommonDataFramework.ObjectModel.Setup.ProductDetails;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public interface IProductDetailsMapper
    {
        List<ProductDetails> Map(List<CDFProductDetails> productDetails);
    }
}
