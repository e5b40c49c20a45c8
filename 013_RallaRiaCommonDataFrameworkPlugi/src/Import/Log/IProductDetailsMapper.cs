/*
 * Converts card-model product details into setup-model ProductDetails, one at a time or as a
 * collection. Both overloads take the ISetupModel the results belong with.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using ProductDetails = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.ProductDetails;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IProductDetailsMapper
    {
        ObjectModel.Setup.ProductDetails Map(ProductDetails productDetails, ISetupModel setupModel);

        List<ObjectModel.Setup.ProductDetails> Map(ICollection<ProductDetails> productDetailsCollection, ISetupModel setupModel);
    }
}
