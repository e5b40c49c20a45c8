using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Maps a CDF FunctionDefinition to a Card FunctionDefinition
    /// </summary>
    public interface IFunctionDefinitionMapper
    {
        /// <summary>
        /// Maps the specified functionDefinitions.
        /// </summary>
        /// <param name="functionDefinitions">The functionDefinitions.</param>
        /// <returns></returns>
        List<FunctionDefinition> Map(List<ObjectModel.Setup.FunctionDefinition> functionDefinitions);
    }
}
