using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export
{
    /// <summary>
    /// Exports VarietyLocators
    /// </summary>
    public interface IVarietyLocatorExporter
    {
        /// <summary>
        /// Exports the specified variety locator layers.
        /// </summary>
        /// <param name="varietyLocatorLayers">The variety locator layers.</param>
        /// <param name="exportDirectory">The export directory.</param>
        void Export(List<VarietyLocator> varietyLocatorLayers, string exportDirectory);
    }
}
