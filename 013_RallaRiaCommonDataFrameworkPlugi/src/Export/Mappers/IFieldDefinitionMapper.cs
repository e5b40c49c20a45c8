using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Maps a CDF Field Definition to a Card Field Definition.
    /// </summary>
    public interface IFieldDefinitionMapper
    {
        /// <summary>
        /// Maps the specified field definitions.
        /// </summary>
        /// <param name="fieldDefinitions">The field definitions.</param>
        /// <returns></returns>
        List<FieldDefinition> Map(List<ObjectModel.Setup.FieldDefinition> fieldDefinitions);
    }
}
