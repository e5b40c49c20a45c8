/*
 * Builds a whole IDataModel from the card found at cardPath, following the given import settings.
 */
using RallaRia.CommonDataFramework.ObjectModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import
{
    public interface IDataModelImporter
    {
        IDataModel Import(string cardPath, ImportSettings importSettings);
    }
}
