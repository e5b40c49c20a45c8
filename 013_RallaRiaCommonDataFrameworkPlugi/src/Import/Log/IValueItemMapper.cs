/*
 * Produces log-model ValueItem values for one WorkingData from the card-model time-space chunks.
 * The card-model varieties, fertilizers, chemicals, product mixes and crop input ID map entries
 * are passed along with them. These are the same card-model kinds that
 * IStreamFactory.CreateValueStream receives through its reference data context and map entries.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using ProtoTimeSpaceChunk = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProtoTimeSpaceChunk;
using Variety = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.Variety;
using Fertilizer = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.Fertilizer;
using Chemical = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.Chemical;
using ProductMix = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProductMix;
using CropInputIDMapEntry = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.CropInputIDMapEntry;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IValueItemMapper
    {
        /// <summary>
        /// All the list parameters here are card-model types, named through the aliases at the top
        /// of the file, not setup or log types.
        /// </summary>
        IEnumerable<ValueItem> Map(
            WorkingData workingData,
            IEnumerable<ProtoTimeSpaceChunk> timeSpaceChunks,
            List<Variety> varieties,
            List<Fertilizer> fertilizers, 
            List<Chemical> chemicals,
            List<ProductMix> productMixs, 
            List<CropInputIDMapEntry> cropInputIdMapEntries);
    }
}
