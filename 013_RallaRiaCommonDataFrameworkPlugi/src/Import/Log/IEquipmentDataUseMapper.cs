/*
 * Converts a list of card-model equipment data uses into log-model OpEquipmentDataUse objects. A
 * single log-model WorkingFunction, not a list, comes with them.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using CardOpEquipmentDataUse = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.OpEquipmentDataUse;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IEquipmentDataUseMapper
    {
        List<OpEquipmentDataUse> Map(List<CardOpEquipmentDataUse> equipmentDataUses, WorkingFunction workingFunctions);
    }
}
