/*
 * Converts a setup product use into its card-model form, building the nested product info and its
 * row ranges by hand. The top-level product and the product inside the product info both go
 * through the same injected product mapper. The color is copied directly, and each row range is
 * rebuilt from its start and end values. Null input gives null at the product-use and product-info
 * level, but an empty list at the row-range level.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    using System.Collections.Generic;
    using System.Linq;
    using ProductUse = Setup.ProductUse;

    public class ProductUseMapper : IProductUseMapper
    {
        private readonly IGSixProductMapper _igSixProductMapper;

        public ProductUseMapper() : this(new GSixProductMapper()) { }

        public ProductUseMapper(IGSixProductMapper igSixProductMapper)
        {
            _igSixProductMapper = igSixProductMapper;
        }

        public RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.ProductUse Map(ProductUse productUse)
        {
            if (productUse == null)
                return null;

            // The product is mapped even when product info is absent; in that case only
            // ProductInfo ends up null.
            return new RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.ProductUse
            {
                Product = _igSixProductMapper.Map(productUse.Product),
                ProductInfo = MapProductInfo(productUse),
            };
            
        }

        private ProductInfo MapProductInfo(ProductUse productUse)
        {
            var productInfo = productUse.ProductInfo;
            if (productInfo == null)
                return null;

            return new ProductInfo
            {
                Product = _igSixProductMapper.Map(productInfo.Product),
                Color = productInfo.Color,
                RowRanges = MapRowRanges(productInfo.RowRanges)
            };
        }

        private static List<RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.RowRange> MapRowRanges(IEnumerable<Setup.RowRange> rowRanges)
        {
            // Returning an empty list keeps RowRanges non-null whenever product info exists.
            if (rowRanges == null)
                return new List<RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.RowRange>();

            return rowRanges.Select(r => new RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.RowRange
            {
                Start = r.Start,
                End = r.End,
            }).ToList();
        }
    }
}
