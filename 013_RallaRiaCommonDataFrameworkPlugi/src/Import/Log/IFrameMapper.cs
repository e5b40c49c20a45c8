/*
 * Converts card-model frames into log-model Frame objects. With them come the stream factory, the
 * reference data context, the product allocations and a session Guid, which is the same extra
 * state IEquipmentModelMapper receives.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using ProductAllocation = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProductAllocation;
using ProtoFrame = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProtoFrame;
using ReferenceDataContext = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ReferenceDataContext;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IFrameMapper
    {
        /// <summary>
        /// Takes any enumerable of frames and returns a List, so callers get a materialized result.
        /// The ReferenceDataContext and ProductAllocation aliases both point to card-model types.
        /// </summary>
        List<Frame> Map(
            IEnumerable<ProtoFrame> frames,
            IStreamFactory streamFactory,
            ReferenceDataContext referenceDataContext, 
            List<ProductAllocation> productAllocations,
            System.Guid sessionGuid);
    }
}
