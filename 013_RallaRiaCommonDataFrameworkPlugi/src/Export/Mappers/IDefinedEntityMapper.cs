namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// IDefinedEntityMapper
    /// </summary>
    public interface IDefinedEntityMapper
    {
        /// <summary>
        /// Maps the specified to.
        /// </summary>
        /// <typeparam name="TFrom">The type of the t from.</typeparam>
        /// <typeparam name="TTo">The type of the t to.</typeparam>
        /// <param name="definedEntity">The t to.</param>
        TTo Map<TFrom, TTo>(TFrom definedEntity) where TFrom : ObjectModel.Setup.DefinedEntity where TTo : CardModel.Models.DefinedEntity, new();
    }
}
