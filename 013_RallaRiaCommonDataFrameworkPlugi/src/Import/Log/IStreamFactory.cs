/*
 * Creates the stream object for each kind of log data: ranks, GPS, consolidated working states and
 * working data. Each method takes the log-model object it serves. Only value streams also need the
 * card-model reference data context and crop input ID map entries.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using Rank = RallaRia.CommonDataFramework.ObjectModel.Log.Rank;
using CropInputIDMapEntry = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.CropInputIDMapEntry;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IStreamFactory
    {
        RankStream CreateRankStream(Rank rank);

        LocationStream CreateGpsStream(GPS gps);

        StateStream CreateStateStream(ConsolidatedWorkingState workingState);

        ValueStream CreateValueStream(
            WorkingData workingData,
            CardModel.Models.Protobuf.ReferenceDataContext referenceDataContext,
            List<CropInputIDMapEntry> cropInputIdMapEntries);
    }
}
