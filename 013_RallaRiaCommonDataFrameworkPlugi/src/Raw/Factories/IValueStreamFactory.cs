/*
 * Contract for reading value stream details from a card model item, and working data details by
 * id, within a log file.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Factories
{
    public interface IValueStreamFactory
    {
        object GetValueStreamDetails(ILogFile logFile, CardModelItem valueStreamItem);
        object GetWorkingDataDetails(ILogFile logFile, string workingDataId);
    }
}
