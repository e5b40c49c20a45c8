namespace RallaRia.CommonDataFramework.ObjectModel
{
    /// <summary>
    /// A plug-in that reads and writes one display's card format.
    /// </summary>
    public interface IPlugin
    {
        string PluginName { get; }

        string PluginVersion { get; }

        bool SupportsDatacard(string cardPath);

        bool SupportsBinaryData(byte[] binaryData);

        IDataModel Import(string cardPath, ImportSettings importSettings = null);

        IDataModel Import(byte[] binaryData, ImportSettings importSettings = null);

        void Export(IObjectModel objectModel, string cardPath);
    }
}
