using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Maps a CDF Field to a Card Field
    /// </summary>
    public interface IFieldMapper
    {
        /// <summary>
        /// Maps the specified fields.
        /// </summary>
        /// <param name="fields">The fields.</param>
        /// <returns></returns>
        List<Field> Map(List<ObjectModel.Setup.Field> fields);

        /// <summary>
        /// Maps a CDF Field to the Protobuf Field.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <returns></returns>
        Field Map(ObjectModel.Setup.Field field);
    }
}
