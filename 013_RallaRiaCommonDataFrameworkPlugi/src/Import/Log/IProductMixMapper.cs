/*
 * Produces setup-model product mixes from two different card-model types. The alias ProductMix is
 * the card-model Protobuf mix, while ProductMixModel is the card-model Models mix, so the compiler
 * picks an overload by argument type.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using ProductMix = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProductMix;
using ReferenceDataContext = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ReferenceDataContext;
using ProductMixModel = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.ProductMix;
using SetupProductMix = RallaRia.CommonDataFramework.ObjectModel.Setup.ProductMix;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IProductMixMapper
    {
        /// <summary>
        /// For a Models mix the caller passes the SetupModel; for a Protobuf mix there is an
        /// overload with no context and one with a ReferenceDataContext. The collection overload
        /// accepts only Models mixes.
        /// </summary>
        SetupProductMix Map(ProductMixModel productMix, SetupModel setupModel);

        SetupProductMix Map(ProductMix productMix);

        SetupProductMix Map(ProductMix productMix, ReferenceDataContext referenceDataContext);

        List<SetupProductMix> Map(ICollection<ProductMixModel> productMix, SetupModel setupModel);
    }
}
