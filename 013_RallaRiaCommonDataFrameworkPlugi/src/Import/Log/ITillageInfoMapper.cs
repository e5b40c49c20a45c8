/*
 * Converts card-model tillage information into a setup-model UserDefinedTypeInstance rather than
 * into a dedicated type.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using TillageInfo = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.TillageInfo;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface ITillageInfoMapper
    {
        UserDefinedTypeInstance Map(TillageInfo tillageInfo);
    }
}
