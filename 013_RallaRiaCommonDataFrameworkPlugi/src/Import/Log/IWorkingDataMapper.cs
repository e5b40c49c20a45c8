/*
 * Converts card-model working data into log-model WorkingData objects. It uses the stream factory,
 * whose CreateValueStream takes a WorkingData, the card-model reference data context and the crop
 * input ID map entries.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using ProtoWorkingData = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProtoWorkingData;
using CardModelProtobuf = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IWorkingDataMapper
    {
        List<WorkingData> Map(IEnumerable<ProtoWorkingData> workingData, IStreamFactory streamFactory,
            CardModelProtobuf.ReferenceDataContext referenceDataContext, List<CardModelProtobuf.CropInputIDMapEntry> cropInputIdMapEntries);
    }
}
