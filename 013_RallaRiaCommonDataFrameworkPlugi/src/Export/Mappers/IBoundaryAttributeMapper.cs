using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Maps a CDF boundaryAttribute to a Card boundaryAttribute
    /// </summary>
    public interface IBoundaryAttributeMapper
    {
        /// <summary>
        /// Maps the specified boundaryAttribute.
        /// </summary>
        /// <param name="boundaryAttributes">The boundaryAttribute.</param>
        /// <returns>A boundaryAttribute</returns>
        List<BoundaryAttribute> Map(List<ObjectModel.Setup.BoundaryAttribute> boundaryAttributes);
    }
}
