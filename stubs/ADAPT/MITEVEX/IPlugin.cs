// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.MITEVEX
{
    using System.Collections.Generic;

    /// <summary>
    /// A plug-in that reads and writes data sets of one format.
    /// </summary>
    public interface IPlugin
    {
        void Initialize(string args = null);

        bool IsDataCardSupported(string dataPath, Properties properties = null);

        IList<ApplicationDataModel> Import(string dataPath, Properties properties = null);

        void Export(ApplicationDataModel dataModel, string exportPath, Properties properties = null);
    }
}
