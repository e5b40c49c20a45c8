/*
 * Builds a log-model EquipmentModel from one card-model equipment model. The caller also passes
 * the stream factory, the reference data context, the card's product allocations and a session
 * Guid, so anything it creates can draw on that shared import state.
 */
using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;
using ProtoEquipmentModel = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProtoEquipmentModel;
using ProductAllocation = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProductAllocation;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IEquipmentModelMapper
    {
        /// <summary>
        /// The session Guid is passed in by the caller here, alongside the card's product
        /// allocation list for this model.
        /// </summary>
        EquipmentModel Map(
            ProtoEquipmentModel equipmentModel, 
            IStreamFactory streamFactory, 
            ReferenceDataContext referenceDataContext, 
            List<ProductAllocation> productAllocations1,
            Guid sessionGuid);
    }
}
