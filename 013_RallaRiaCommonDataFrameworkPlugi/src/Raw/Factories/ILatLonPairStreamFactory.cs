/*
 * Contract for building detail objects from a log file, looked up either by a rank id or from a
 * card model item.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Factories
{
    public interface ILatLonPairStreamFactory
    {
        object GetRankDetails(ILogFile logFile, string rankId);
        /// <summary>
        /// Returns object, so callers cast the result to the concrete type they expect.
        /// </summary>
        object GetLatLonPairStreamDetails(ILogFile logFile, CardModelItem latLonPairStreamItem);
    }
}
