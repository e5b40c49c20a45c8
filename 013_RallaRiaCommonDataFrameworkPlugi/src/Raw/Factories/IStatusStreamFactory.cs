/*
 * Contract for reading status stream details from a card model item, and consolidated working
 * state details from a stream id, within a log file.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Factories
{
    public interface IStatusStreamFactory
    {
        object GetStatusStreamDetails(ILogFile logFile, CardModelItem statusStreamItem);
        object GetConsolidatedWorkingStateDetails(ILogFile logFile, string streamId);
    }
}
