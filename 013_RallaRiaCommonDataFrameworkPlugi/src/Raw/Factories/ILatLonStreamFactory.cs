/*
 * Contract for building detail objects from a log file, looked up either by a stream id for GPS
 * unit details or from a card model item.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Factories
{
    public interface ILatLonStreamFactory
    {
        object GetGpsUnitDetails(ILogFile logFile, string streamId);
        object GetLatLonStreamDetails(ILogFile logFile, CardModelItem latLonStreamItem);
    }
}
