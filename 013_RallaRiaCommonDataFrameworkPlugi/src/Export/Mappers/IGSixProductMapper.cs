using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Maps a GSixProduct to a Product.
    /// </summary>
    public interface IGSixProductMapper
    {
        /// <summary>
        /// Maps the specified product.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <returns></returns>
        Product Map(ObjectModel.Setup.Product product);
    }
}
