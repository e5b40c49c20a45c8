/*
 * Converts a single card-model offset into a log-model Offset; both types are named through
 * aliases.
 */
using Offset = RallaRia.CommonDataFramework.ObjectModel.Log.Offset;
using ProtoOffset = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProtoOffset;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IOffsetMapper
    {
        Offset Map(ProtoOffset offset);
    }
}
