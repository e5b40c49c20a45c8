using RallaRia.CommonDataFramework.ObjectModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export
{
    /// <summary>
    /// Exports VarietyLocators
    /// </summary>
    public interface IVarietyLocatorObjectModelExporter
    {
        /// <summary>
        /// Exports the specified variety locator layers.
        /// </summary>
        /// <param name="objectModel">The object model.</param>
        /// <param name="cardPath">The card path.</param>
        void Export(IObjectModel objectModel, string cardPath);
    }
}
