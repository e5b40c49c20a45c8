namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// IEpaProductMapper
    /// </summary>
    public interface IEpaProductMapper
    {
        /// <summary>
        /// Maps the specified to epaProduct.
        /// </summary>
        /// <typeparam name="TFrom">The type of the t from.</typeparam>
        /// <typeparam name="TTo">The type of the t to.</typeparam>
        /// <param name="epaProduct">The t to epaProduct.</param>
        TTo Map<TFrom, TTo>(TFrom epaProduct) where TFrom : ObjectModel.Setup.EpaProduct where TTo : CardModel.Models.EpaProduct, new();
    }
}
