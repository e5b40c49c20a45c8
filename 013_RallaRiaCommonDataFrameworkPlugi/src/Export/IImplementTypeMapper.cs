using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export
{
    /// <summary>
    /// Defines the ImplementType to ImplementType card mapper.
    /// </summary>
    public interface IImplementTypeMapper
    {
        /// <summary>
        /// Maps the given lit of ImplementType.
        /// </summary>
        /// <param name="implementTypes">The ImplementTypes.</param>
        /// <returns></returns>
        List<ImplementType> Map(List<ObjectModel.Setup.ImplementType> implementTypes);

        /// <summary>
        /// Maps the given Implement Type.
        /// </summary>
        /// <param name="implementType">Type of the implement.</param>
        /// <returns></returns>
        ImplementType Map(ObjectModel.Setup.ImplementType implementType);
    }
}
