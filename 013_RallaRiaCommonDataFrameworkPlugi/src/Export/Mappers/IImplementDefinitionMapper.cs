using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Maps a CDF ImplementDefinition to a Card ImplementDefinition.
    /// </summary>
    public interface IImplementDefinitionMapper
    {
        /// <summary>
        /// Maps the specified exportable ImplementDefinition to a Card ImplementDefinition
        /// </summary>
        /// <param name="implementDefinition">The implementDefinition.</param>
        /// <returns></returns>
        ImplementDefinition Map(ObjectModel.Setup.ImplementDefinition implementDefinition);
    }
}
