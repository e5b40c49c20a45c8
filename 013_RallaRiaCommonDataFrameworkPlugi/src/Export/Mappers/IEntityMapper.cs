namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Maps an CDF Entity to a Card Entity
    /// </summary>
    public interface IEntityMapper
    {
        /// <summary>
        /// Maps the specified entity.
        /// </summary>
        /// <typeparam name="TFrom">The type of the t from.</typeparam>
        /// <typeparam name="TTo">The type of the t to.</typeparam>
        /// <param name="entity">The entity to exports.</param>
        TTo Map<TFrom, TTo>(TFrom entity) where TFrom : ObjectModel.Setup.Entity where TTo : CardModel.Models.Entity, new();
    }
}
